/*
 * Maps one JSON text line: writing mode, box, font, x and y, the line's text and its characters.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace alnevan.galnelio.pdf.text
{
    public class PageLine
    {
        [JsonProperty(PropertyName = "wmode")]
        public int WMode { get; set; }

        [JsonProperty(PropertyName = "bbox")]
        public PageBbox BBox { get; set; }

        [JsonProperty(PropertyName = "font")]
        public PageFont Font { get; set; }

        [JsonProperty(PropertyName = "x")]
        public int X { get; set; }

        [JsonProperty(PropertyName = "y")]
        public int Y { get; set; }

        /// <summary>
        /// Search finds positions in Text, and the selection code uses those positions as indices
        /// into Chars, so the two need one entry per character in the same order.
        /// </summary>
        [JsonProperty(PropertyName = "text")]
        public string Text { get; set; }
        [JsonProperty(PropertyName = "chars")]
        public List<PageChar> Chars { get; set; }

        public override string ToString()
        {
            return Text;
        }
    }
}
