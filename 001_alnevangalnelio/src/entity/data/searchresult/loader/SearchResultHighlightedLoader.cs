/*
 * Converts highlights to and from XML. CreateFromXml reads AttributeName, AttributeLabel and
 * SearchScore plus the text of each Snippet child, and CreateXml writes the same names back, so
 * the two round-trip. CreateListXml wraps several highlights in a Highlights element, the shape
 * SearchResultLoader reads.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.entity.data.searchresult.loader
{
    public class SearchResultHighlightedLoader 
    {
        public SearchResultHighlighted CreateFromXml(XElement highlightXml)
        {
            var highlighted = new SearchResultHighlighted();
            highlighted.Name = highlightXml.GetString("AttributeName");
            highlighted.Label = highlightXml.GetString("AttributeLabel");
            highlighted.SearchScore = highlightXml.GetDouble("SearchScore");
            foreach(XElement element in highlightXml.Elements("Snippet") )
            {
                // XElement.Value joins all descendant text, so markup nested inside a Snippet is
                // flattened to plain text.
                highlighted.Snippets.Add(new SearchResultHighlightedSnippet() { Value = element.Value });
            }
            return highlighted;
        }

        public XElement CreateXml(SearchResultHighlighted highlight)
        {
            var result = new XElement("Highlight");
            result.SetValue("AttributeName", highlight.Name);
            result.SetValue("AttributeLabel", highlight.Label);
            result.SetValue("SearchScore", highlight.SearchScore, 0d);
            // Snippets must not be null here, unlike in the copy constructor, which accepts a null
            // list.
            foreach(SearchResultHighlightedSnippet snippet in highlight.Snippets)
            {
                var snippetXml = new XElement("Snippet");
                // Setting XElement.Value to null throws, so every snippet needs a non-null Value.
                snippetXml.Value = snippet.Value;
                result.Add(snippetXml);
            }
            
            return result;
        }

        public XElement CreateListXml(List<SearchResultHighlighted> highlights)
        {
            var result = new XElement("Highlights");
            foreach (SearchResultHighlighted highlight in highlights)
            {
                result.Add(CreateXml(highlight));
            }

            return result;
        }
    }
}
