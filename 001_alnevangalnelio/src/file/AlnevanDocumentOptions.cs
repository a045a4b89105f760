namespace alnevan.galnelio.file
{
	public class AlnevanDocumentOptions
	{
		public long EntityId { get; set; }

		public bool IncludePortableViews { get; set; }

		public bool IncludeReferences { get; set; }

		public bool IncludeAllReferences { get; set; }

		public bool IncludeMarkupFiles { get; set; }

		public bool OmitMissingFiles { get; set; }
		/// <summary>
		/// Generate composite PDF if required; this occurs when >1 markup files.
		/// </summary>
		public bool GenerateCompositeIfRequired { get; set; }

		/// <summary>
		/// Built-in Portable View Usage Types:
		/// BoundView
		/// Local
		/// PdfView if applicable
		/// Plan-degreeView
		/// Preview - Only for Builder Documents
		/// </summary>
		public string PortableViewUsage { get; set; }
	}
}
