namespace alnevan.galnelio.entity.data.searchresult
{
	/// <summary>
	///     Hold the xml constants used to hold a SearchResult or SearchResultsCollection in xml.
	/// </summary>
	public static class SearchResultXml
	{
		/// <summary>
		///     Parent element to hold the Highlight elements
		/// </summary>
		public const string Highlights = "Highlights";

		/// <summary>
		///     Name of element that holds information for a match
		/// </summary>
		public const string Highlight = "Highlight";

		/// <summary>
		///     Name of attribute on the Highlights element that holds the attribute label that had the highest
		///     search score
		/// </summary>
		public const string MaxSearchScoreAttribute = "MaxSearchScore";

		/// <summary>
		///     Name of element on the Highlight element that holds the snippet
		/// </summary>
		public const string HighlightSnippet = "Snippet";

		/// <summary>
		///     Name of attribute on the Highlight element that holds the attribute label
		/// </summary>
		public const string HighlightAttributeLabelAttribute = "AttributeLabel";

		/// <summary>
		///     Name of attribute on the Highlight element that holds the attribute name
		/// </summary>
		public const string HighlightAttributeNameAttribute = "AttributeName";

		/// <summary>
		///     Name of attribute on the Highlight element that holds the search score. Higher is better.
		/// </summary>
		public const string HighlightSearchScoreAttribute = "SearchScore";

		// SearchResult
		/// <summary>
		///     Name of element to hold a search result
		/// </summary>
		public const string SearchResult = "SearchResult";
	}
}
