/*
 * Links a report name and a report object name to a portable view name.
 */
using System;

namespace alnevan.galnelio.portableview
{
    public class PortableViewInfo
    {

        private String _reportName;
        private String _reportObjectName;
        private String _portableViewName;

        public PortableViewInfo()
        {
        }

        /// <summary>
        /// Copies ReportName and ReportObjectName from info.
        /// </summary>
        public PortableViewInfo(PortableViewInfo info)
        {
            this.ReportName = info.ReportName;
            this.ReportObjectName = info.ReportObjectName;
        }

        public String ReportName
        {
            get { return _reportName; }
            set { _reportName = value; }
        }

        public String ReportObjectName
        {
            get { return _reportObjectName; }
            set { _reportObjectName = value; }
        }

        public String PortableViewName
        {
            get { return _portableViewName; }
            set { _portableViewName = value; }
        }
    }
}
