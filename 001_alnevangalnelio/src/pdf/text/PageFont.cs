/*
 * Maps a font description from JSON: name, family, weight and style as strings and size as an
 * integer. ToString shows only Name.
 */
using Newtonsoft.Json;

namespace alnevan.galnelio.pdf.text
{
    public class PageFont
    {
        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }

        [JsonProperty(PropertyName = "family")]
        public string Family { get; set; }

        [JsonProperty(PropertyName = "weight")]
        public string Weight { get; set; }

        [JsonProperty(PropertyName = "style")]
        public string Style { get; set; }

        [JsonProperty(PropertyName = "size")]
        public int Size { get; set; }

        public override string ToString()
        {
            return Name;
        }
    }
}
