/*
 * Holds a report designer reference string together with its XML payload, and can copy another
 * instance.
 */
using System;
using alnevan.galnelio.xml;

namespace alnevan.galnelio.report
{
    public class ReportDesignerData
    {
        private String _ref;
        private XmlData _xml;

        public String Ref
        {
            get { return _ref; }
            set { _ref = value; }
        }

        public XmlData Xml
        {
            get { return _xml; }
            set { _xml = value; }
        }

        public ReportDesignerData() { }
        
        /// <summary>
        /// Ref is assigned directly. Xml is copied through the XmlData copy constructor only when
        /// the source has one; otherwise it stays null.
        /// </summary>
        public ReportDesignerData(ReportDesignerData reportDesignerData)
        {
            this.Ref = reportDesignerData.Ref;

            if (reportDesignerData.Xml != null)
            {
                this.Xml = new XmlData(reportDesignerData.Xml);
            }
        }
    }
}
