// Stand-in for DevExpress.XtraReports.UI styles: only the members alnevan.reporting.devexpress calls. A style
// sheet keeps the names of the <Style Name="..."/> elements it loads; nothing is drawn with them.
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace DevExpress.XtraReports.UI
{
    public class XRControlStyle
    {
        public string Name { get; set; }
    }

    public class XRControlStyleSheet : Collection<XRControlStyle>
    {
        public XRControlStyle this[string name] => this.FirstOrDefault(s => s.Name == name);

        /// <summary>Adds the styles of the XML that the sheet does not hold yet.</summary>
        public void LoadFromXml(Stream stream)
        {
            if (stream.Length == 0)
            {
                return;
            }
            foreach (var name in XDocument.Load(stream).Descendants("Style").Select(e => (string)e.Attribute("Name")))
            {
                if (this[name] == null)
                {
                    Add(new XRControlStyle { Name = name });
                }
            }
        }
    }
}
