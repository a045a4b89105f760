/*
 * Maps a JSON text block with its type, box and lines. ToString reads Lines.Count, so it needs
 * Lines to be set.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace alnevan.galnelio.pdf.text
{
    public class PageBlock
    {
        [JsonProperty(PropertyName = "type")]
        public string Type { get; set; }

        [JsonProperty(PropertyName = "bbox")]
        public PageBbox BBox { get; set; }

        [JsonProperty(PropertyName = "lines")]
        public List<PageLine> Lines { get; set; }

        public override string ToString()
        {
            return $"type: {Type}, bbox: {BBox}, lines: {Lines.Count}";
        }

        /// <summary>
        /// Joins the lines' Text with no separator, so the end of one line runs straight into the
        /// start of the next. GetSelectedText uses this for blocks that are selected whole.
        /// </summary>
        internal string GetAllTextFromBlock()
        {
            var sb = new StringBuilder();
            foreach (PageLine pageLine in Lines)
            {
                sb.Append(pageLine.Text);
            }
            return sb.ToString();
        }
    }
}
