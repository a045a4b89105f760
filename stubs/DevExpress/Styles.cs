// Stand-in for DevExpress.XtraReports.UI styles: only the members alnevan.reporting.devexpress calls. A style
// sheet reads <Style Name="..." Font="..." ForeColor="..." BackColor="..." BorderColor="..."/> elements.
using System.Collections.ObjectModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace DevExpress.XtraReports.UI
{
    public class XRControlStyle
    {
        public string Name { get; set; }

        public string Font { get; set; }

        public Color ForeColor { get; set; }

        public Color BackColor { get; set; }

        public Color BorderColor { get; set; }
    }

    public class XRControlStyleSheet : Collection<XRControlStyle>
    {
        public XRControlStyle this[string name] => this.FirstOrDefault(s => s.Name == name);

        /// <summary>Adds the styles of the XML; a style of a name already held replaces it.</summary>
        public void LoadFromXml(Stream stream)
        {
            if (stream.Length == 0)
            {
                return;
            }
            foreach (var element in XDocument.Load(stream).Descendants("Style"))
            {
                var style = FromXml(element);
                var old = this[style.Name];
                if (old != null)
                {
                    Remove(old);
                }
                Add(style);
            }
        }

        internal static XRControlStyle FromXml(XElement element)
        {
            return new XRControlStyle
            {
                Name = (string)element.Attribute("Name"),
                Font = (string)element.Attribute("Font"),
                ForeColor = color((string)element.Attribute("ForeColor")),
                BackColor = color((string)element.Attribute("BackColor")),
                BorderColor = color((string)element.Attribute("BorderColor"))
            };
        }

        internal static XElement ToXml(XRControlStyle style)
        {
            return new XElement("Style",
                new XAttribute("Name", style.Name ?? string.Empty),
                style.Font == null ? null : new XAttribute("Font", style.Font),
                style.ForeColor.IsEmpty ? null : new XAttribute("ForeColor", ColorTranslator.ToHtml(style.ForeColor)),
                style.BackColor.IsEmpty ? null : new XAttribute("BackColor", ColorTranslator.ToHtml(style.BackColor)),
                style.BorderColor.IsEmpty ? null : new XAttribute("BorderColor", ColorTranslator.ToHtml(style.BorderColor)));
        }

        private static Color color(string text)
        {
            return string.IsNullOrEmpty(text) ? Color.Empty : ColorTranslator.FromHtml(text);
        }
    }
}
