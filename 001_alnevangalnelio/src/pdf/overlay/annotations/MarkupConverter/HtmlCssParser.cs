using System.Collections;

namespace alnevan.galnelio.pdf.overlay.annotations.MarkupConverter
{
    /// <summary>
    /// Reads the CSS declarations of an XFDF default style, such as "font: Helvetica 12pt;color: #FF0000".
    /// </summary>
    public static class HtmlCssParser
    {
        /// <summary>
        /// Puts each "name: value" declaration into the properties under its lower-case name. The
        /// font shorthand is also kept whole under font-family, where the free text reads its font
        /// name and size.
        /// </summary>
        public static void JustProcessStyle(string style, Hashtable properties)
        {
            foreach (var declaration in style.Split(';'))
            {
                var colon = declaration.IndexOf(':');
                if (colon <= 0)
                {
                    continue;
                }

                var name = declaration.Substring(0, colon).Trim().ToLowerInvariant();
                var value = declaration.Substring(colon + 1).Trim();
                properties[name] = value;
                if (name == "font")
                {
                    properties["font-family"] = value;
                }
            }
        }
    }
}
