/*
 * Names the XML elements for search result criteria: a collection element, its item element, the
 * search text and a highlights flag.
 */
namespace alnevan.galnelio.data.loader
{
    public static class SearchResultCriteriaXml
    {
        public const string SearchResultCriteria = "SearchResultCriteria";

        public const string SearchResultCriterias = "SearchResultCriterias";

        public const string SearchText = "SearchText";

        public const string IncludeHighlights = "IncludeHighlights";
    }
}
