/*
 * Serializable search text plus a flag for whether results include highlights; the copy
 * constructor duplicates both values.
 */
using System.Runtime.Serialization;

namespace alnevan.galnelio.data
{
	[DataContract]
	public class SearchResultCriteria
	{
		#region Constructors
		public SearchResultCriteria()
		{
		}

		public SearchResultCriteria(SearchResultCriteria searchResultCriteria)
			: this()
		{
			SearchText = searchResultCriteria.SearchText;
			IncludeHighlights = searchResultCriteria.IncludeHighlights;
		}
		#endregion

		#region Public members
		[DataMember]
		public string SearchText { get; set; }

		[DataMember]
		public bool IncludeHighlights { get; set; }
		#endregion
	}
}
