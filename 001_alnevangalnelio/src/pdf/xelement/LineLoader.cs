/*
 * Maps an XFDF line annotation element to an XfdfLine and back. CreateFromXml reads each value by
 * its key with the GetString and GetInt helpers. CreateXml builds a fresh namespaced element and
 * writes the same keys with SetValue, so the key strings in the two methods have to match for a
 * value to survive a load and a save. The loader keeps no state, so one instance can serve any
 * number of calls.
 */
using System.Xml.Linq;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.pdf.xelement
{
    public class LineLoader
    {

        /// <summary>
        /// Page is the only value read as an integer; every other value, numbers such as width and
        /// opacity included, stays the raw string from the element.
        /// </summary>
        public XfdfLine CreateFromXml(XElement lineXml)
        {
            return new XfdfLine
            {
                Color = lineXml.GetString("color"),
                Creationdate = lineXml.GetString("creationdate"),
                Dashes = lineXml.GetString("dashes"),
                Date = lineXml.GetString("date"),
                End = lineXml.GetString("end"),
                Flags = lineXml.GetString("flags"),
                Head = lineXml.GetString("head"),
                Interiorcolor = lineXml.GetString("interior-color"),
                IT = lineXml.GetString("IT"),
                Name = lineXml.GetString("name"),
                Opacity = lineXml.GetString("opacity"),
                Page = lineXml.GetInt("page"),
                Pitchrun = lineXml.GetString("pitchrun"),
                Rect = lineXml.GetString("rect"),
                Rotation = lineXml.GetString("rotation"),
                Slopetype = lineXml.GetString("slopetype"),
                Start = lineXml.GetString("start"),
                Style = lineXml.GetString("style"),
                Subject = lineXml.GetString("subject"),
                Tail = lineXml.GetString("tail"),
                Title = lineXml.GetString("title"),
                Width = lineXml.GetString("width"),
                LeaderLength = lineXml.GetString("leaderLength"),
                LeaderExtend = lineXml.GetString("leaderExtend"),
                Contents = lineXml.GetString("contents"),
            };
        }

        /// <summary>
        /// Every attribute read in CreateFromXml is written back, so nothing is lost on save.
        /// </summary>
        public XElement CreateXml(XfdfLine line)
        {
            // The element name is qualified with XfdfBase.XfdfNamespace, so a lookup for line
            // elements in that namespace matches it, while an unqualified "line" name would not.
            var lineXml = new XElement(XfdfBase.XfdfNamespace + "line");

            lineXml.SetValue("color", line.Color);
            lineXml.SetValue("creationdate", line.Creationdate);
            lineXml.SetValue("dashes", line.Dashes);
            lineXml.SetValue("date", line.Date);
            lineXml.SetValue("end", line.End);
            lineXml.SetValue("flags", line.Flags);
            lineXml.SetValue("head", line.Head);
            // The key is interior-color with a hyphen while the property is Interiorcolor; a key
            // changed here has to change in CreateFromXml too.
            lineXml.SetValue("interior-color", line.Interiorcolor);
            lineXml.SetValue("IT", line.IT);
            lineXml.SetValue("name", line.Name);
            lineXml.EnsureSetValue("page", line.Page);
            lineXml.SetValue("opacity", line.Opacity);
            lineXml.SetValue("pitchrun", line.Pitchrun);
            lineXml.SetValue("rect", line.Rect);
            lineXml.SetValue("rotation", line.Rotation);
            lineXml.SetValue("slopetype", line.Slopetype);
            lineXml.SetValue("start", line.Start);
            lineXml.SetValue("style", line.Style);
            lineXml.SetValue("subject", line.Subject);
            lineXml.SetValue("tail", line.Tail);
            lineXml.SetValue("title", line.Title);
            lineXml.SetValue("width", line.Width);
            // leaderLength and leaderExtend use mixed-case keys, unlike the others, and must be
            // spelled exactly as in CreateFromXml.
            lineXml.SetValue("leaderLength", line.LeaderLength);
            lineXml.SetValue("leaderExtend", line.LeaderExtend);
            lineXml.SetValue("contents", line.Contents);

            return lineXml;
        }
    }
}
