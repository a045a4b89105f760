/*
 * Converts a whole search result to and from XML and hands each highlight to
 * SearchResultHighlightedLoader. CreateXml writes MaxSearchScore and one Highlights list;
 * CreateFromXml reads the score and every Highlight found in it.
 */
using System.Xml.Linq;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.entity.data.searchresult.loader
{
    public class SearchResultLoader 
    {
        public SearchResult CreateFromXml(XElement searchResultXml)
        {
            var searchResult = new SearchResult();
            searchResult.MaxSearchScore = searchResultXml.GetDouble("MaxSearchScore");
            var highlights = searchResultXml.Elements("Highlights");
            var highlightsLoader = new SearchResultHighlightedLoader();
            // Elements on a sequence gathers Highlight children of every Highlights element, so
            // several blocks are merged and a missing block yields no highlights.
            foreach (var element in highlights.Elements("Highlight") )
            {
                searchResult.Highlights.Add(highlightsLoader.CreateFromXml(element));
            }
            return searchResult;
        }

        public XElement CreateXml(SearchResult searchResult)
        {
            var resultXml = new XElement("SearchResult");
            resultXml.SetValue("MaxSearchScore", searchResult.MaxSearchScore, 0d);
            var highlightsLoader = new SearchResultHighlightedLoader();
            resultXml.Add(highlightsLoader.CreateListXml(searchResult.Highlights));
            return resultXml;
        }
    }
}
