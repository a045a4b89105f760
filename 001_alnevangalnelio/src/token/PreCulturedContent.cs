/*
 * Keeps text whose tokens are stored apart by name as TokenValue objects, and moves that content
 * to and from XML. Copy builds a new object with its own dictionary and calls Copy on each value.
 * ToXml writes the two properties as attributes and each value as a child element named by its
 * key. CreateFromXml reverses this: it reads the two attributes back and treats every child
 * element as one token value.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.token
{
    /// <summary>
    /// Text whose tokens are kept by name with their typed values, so that it can be rendered for
    /// a culture later: Tokenized holds the text with each token's bare name in its place.
    /// </summary>
    public class PreCulturedContent
    {
        public string Tokenized { get; set; }

        public bool ReplaceNewLinesWithHtmlBreak { get; set; }

        public Dictionary<string, TokenValue> TokenValues { get; } = new Dictionary<string, TokenValue>();

        public PreCulturedContent Copy()
        {
            var copy = new PreCulturedContent
            {
                Tokenized = Tokenized,
                ReplaceNewLinesWithHtmlBreak = ReplaceNewLinesWithHtmlBreak
            };
            foreach (var tokenValue in TokenValues)
            {
                // A null value stays null in the copy: the ?. skips Copy, but the key is kept.
                copy.TokenValues[tokenValue.Key] = tokenValue.Value?.Copy();
            }
            return copy;
        }

        public XElement ToXml(string name)
        {
            var xml = new XElement(name);
            xml.SetAttributeValue(nameof(Tokenized), Tokenized);
            xml.SetAttributeValue(nameof(ReplaceNewLinesWithHtmlBreak), ReplaceNewLinesWithHtmlBreak);
            foreach (var tokenValue in TokenValues)
            {
                // Null values write nothing, so after a round trip through XML their keys are gone
                // from TokenValues.
                if (tokenValue.Value != null)
                {
                    xml.Add(tokenValue.Value.CreateXml(tokenValue.Key));
                }
            }
            return xml;
        }

        public static PreCulturedContent CreateFromXml(XElement xml)
        {
            var content = new PreCulturedContent
            {
                Tokenized = xml.GetString(nameof(Tokenized)),
                ReplaceNewLinesWithHtmlBreak = xml.GetBool(nameof(ReplaceNewLinesWithHtmlBreak))
            };
            // Children are not filtered by element name, and the token name comes from
            // TokenValue.CreateFromXml; if two elements give the same name, the later one
            // overwrites the earlier.
            foreach (var tokenXml in xml.Elements())
            {
                var tokenValue = TokenValue.CreateFromXml(tokenXml, out string tokenName);
                content.TokenValues[tokenName] = tokenValue;
            }
            return content;
        }
    }
}
