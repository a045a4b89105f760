/*
 * Reads a Margin from a space-separated "Margin" value on a parent element and writes it back in
 * four-part form. MarginLoader has no base class and keeps no state, so one instance can serve any
 * number of calls.
 */
using alnevan.galnelio.utility;
using System.Xml.Linq;

namespace alnevan.galnelio.ui.loader
{
    public class MarginLoader
    {
        /// <summary>
        /// Accepts one, two or four numbers. "5" sets all sides to 5, "4 8" sets Left and Right to
        /// 4 and Top and Bottom to 8, and "1 2 3 4" means left, top, right, bottom. Any other
        /// count, such as three parts, returns the new Margin untouched. A part that int.TryParse
        /// rejects becomes 0. The split is on single spaces, so two spaces in a row add an empty
        /// part and change the count.
        /// </summary>
        public Margin CreateFromParentXml(XElement parentXml)
        {
            var marginStr = parentXml.GetString("Margin");
            Margin margin = new Margin();
            if(!string.IsNullOrEmpty(marginStr))
            {
                if(marginStr.Contains(" "))
                {
                    var sections = marginStr.Split(' ');
                    if(sections.Length == 2)
                    {
                        int.TryParse(sections[0], out int horizontal);
                        margin.Left = margin.Right = horizontal;
                        int.TryParse(sections[1], out int vertical);
                        margin.Top = margin.Bottom = vertical;
                    }
                    else if(sections.Length == 4)
                    {
                        int.TryParse(sections[0], out int left);
                        int.TryParse(sections[1], out int top);
                        int.TryParse(sections[2], out int right);
                        int.TryParse(sections[3], out int bottom);
                        margin.Left = left;
                        margin.Top= top;
                        margin.Right = right;
                        margin.Bottom = bottom;
                    }
                }
                else
                {
                    int.TryParse(marginStr, out int result);
                    margin.Left = margin.Right = margin.Top = margin.Bottom = result;
                }
            }
            return margin;
        }
        public void SetParentXml(XElement parentXml, Margin margin)
        {
            // All four sides are always written in left, top, right, bottom order, so "4 8" read
            // in is written back as "4 8 4 8".
            var value = $"{margin.Left} {margin.Top} {margin.Right} {margin.Bottom}";
            parentXml.SetValue("Margin", value);
        }
    }

}
