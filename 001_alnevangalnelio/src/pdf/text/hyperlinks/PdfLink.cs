/*
 * A link rectangle on a page with its target, mapped to JSON by Newtonsoft under short names such
 * as x, w and href.
 */
using alnevan.galnelio.geometry;
using Newtonsoft.Json;

namespace alnevan.galnelio.pdf.text.hyperlinks
{
    public class PdfLink
    {
        [JsonProperty(PropertyName = "x")]
        public int X { get; set; }
        [JsonProperty(PropertyName = "y")]
        public int Y { get; set; }
        [JsonProperty(PropertyName = "w")]
        public int Width { get; set; }
        [JsonProperty(PropertyName = "h")]
        public int Height { get; set; }
        [JsonProperty(PropertyName = "href")]
        public string Href { get; set; }
        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }
        [JsonProperty(PropertyName = "page")]
        public int Page { get; set; }
        /// <summary>
        /// Built anew from the four integer fields on every read, so it always reflects their
        /// current values.
        /// </summary>
        public AlnevanRect Rect { get => new AlnevanRect(X, Y, Width, Height); }
    }
}
