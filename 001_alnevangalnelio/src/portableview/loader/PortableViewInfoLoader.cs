/*
 * Maps the report name, report object name and view name of a PortableViewInfo to child elements
 * of the same names and back.
 */
using System.Text;
using System.Xml.Linq;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.loader;
using alnevan.galnelio.session;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.portableview.loader
{
    public class PortableViewInfoLoader : LoaderBase<PortableViewInfo>
    {
        public PortableViewInfoLoader() : this(null) { }

        public PortableViewInfoLoader(SessionInstance session)
            : base("PortableViewInfo", "PortableViewInfos", session) { }

        /// <summary>
        /// The element passed in is the PortableViewInfo element whose three children are read
        /// here.
        /// </summary>
        protected override void createFromXml(XElement cultureTokenXml, PortableViewInfo info)
        {
            info.ReportName = cultureTokenXml.GetString("ReportName");
            info.ReportObjectName = cultureTokenXml.GetString("ReportObjectName");
            info.PortableViewName = cultureTokenXml.GetString("PortableViewName");
        }

        /// <summary>
        /// Writes the same three names that are read above, so the two methods change together.
        /// </summary>
        protected override void createXml(PortableViewInfo info, XElement cultureTokenXml)
        {
            cultureTokenXml.SetValue("ReportName", info.ReportName);
            cultureTokenXml.SetValue("ReportObjectName", info.ReportObjectName);
            cultureTokenXml.SetValue("PortableViewName", info.PortableViewName);
        }
    }
}
