/*
 * Holds one attribute's highlight in a search result: its name, label, score and matched text
 * snippets. The copy constructor copies the scalar fields and clones each snippet into a new list,
 * so editing the copy's snippets leaves the source untouched.
 */
using System.Collections.Generic;

namespace alnevan.galnelio.entity.data.searchresult
{
    public class SearchResultHighlighted
    {
        string _name;
        string _label;
        double _searchScore;
        List<SearchResultHighlightedSnippet> _snippets;

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public string Label
        {
            get { return _label; }
            set { _label = value; }
        }

        public double SearchScore
        {
            get { return _searchScore; }
            set { _searchScore = value; }
        }

        public List<SearchResultHighlightedSnippet> Snippets
        {
            get { return _snippets; }
            set { _snippets = value; }
        }

        /// <summary>
        /// Starts with an empty snippet list so SearchResultHighlightedLoader.CreateFromXml can add
        /// to it without a null check.
        /// </summary>
        public SearchResultHighlighted()
        {
            this.Snippets = new List<SearchResultHighlightedSnippet>();
        }

        public SearchResultHighlighted(SearchResultHighlighted searchResultHighlighted)
        {
            this.Name = searchResultHighlighted.Name;
            this.Label = searchResultHighlighted.Label;
            this.SearchScore = searchResultHighlighted.SearchScore;
            this.Snippets = new List<SearchResultHighlightedSnippet>();
            // A null snippet list in the source becomes an empty list here; the source object
            // itself must not be null.
            if (searchResultHighlighted.Snippets != null)
            {
                foreach(SearchResultHighlightedSnippet snippet in searchResultHighlighted.Snippets)
                {
                    this.Snippets.Add(new SearchResultHighlightedSnippet(snippet));
                }
            }
        }
    }
}
