/*
 * Holds a search's top score and its list of per-attribute highlights. The copy constructor makes
 * a deep copy, so the new result shares no list or highlight objects with its source.
 */
using System.Collections.Generic;

namespace alnevan.galnelio.entity.data.searchresult
{
    public class SearchResult
    {
        double _maxSearchScore;
        List<SearchResultHighlighted> _highlights;

        public double MaxSearchScore
        {
            get { return _maxSearchScore; }
            set { _maxSearchScore = value; }
        }

        public List<SearchResultHighlighted> Highlights
        {
            get { return _highlights; }
            set { _highlights = value; }
        }

        /// <summary>
        /// A new result starts with an empty, non-null list, which SearchResultLoader adds to
        /// directly.
        /// </summary>
        public SearchResult()
        {
            this.Highlights = new List<SearchResultHighlighted>();
        }

        public SearchResult(SearchResult searchResult)
        {
            MaxSearchScore = searchResult.MaxSearchScore;
            Highlights = new List<SearchResultHighlighted>();
            // A null highlight list in the source gives an empty list in the copy, not null.
            if (searchResult.Highlights != null)
            {
                foreach(SearchResultHighlighted searchResultHighlighted in searchResult.Highlights)
                {
                    Highlights.Add(new SearchResultHighlighted(searchResultHighlighted));
                }
            }
        }
    }
}
