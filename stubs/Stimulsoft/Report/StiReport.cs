// Stand-in for Stimulsoft Reports.WPF (StiReport): only the members this project calls.
using System.Xml.Linq;
using Stimulsoft.Report.Dictionary;

namespace Stimulsoft.Report
{
    /// <summary>
    /// A report: its dictionary of data sources and relations, and its layout. The stand-in
    /// renders nothing and keeps the layout text that was loaded, which SaveToString hands back.
    /// </summary>
    public class StiReport
    {
        string _layout = "<?xml version=\"1.0\" encoding=\"utf-8\" standalone=\"yes\"?>\r\n<StiSerializer />";

        public StiDictionary Dictionary { get; } = new StiDictionary();

        public StiDataSourcesCollection DataSources => Dictionary.DataSources;

        /// <summary>
        /// Text that is no XML document raises XmlException and leaves the report as it was.
        /// </summary>
        public void LoadFromString(string layout)
        {
            XDocument.Parse(layout);
            _layout = layout;
        }

        public string SaveToString()
        {
            return _layout;
        }
    }
}
