/*
 * Holds one highlighted text snippet; the copy constructor copies its value from a source that
 * must not be null.
 */
namespace alnevan.galnelio.entity.data.searchresult
{
    public class SearchResultHighlightedSnippet
    {
        string _value;

        public string Value
        {
            get { return _value; }
            set { _value = value; }
        }

        public SearchResultHighlightedSnippet()
        {
        }

        public SearchResultHighlightedSnippet(SearchResultHighlightedSnippet snippet)
        {
            this.Value = snippet.Value;
        }
    }
}
