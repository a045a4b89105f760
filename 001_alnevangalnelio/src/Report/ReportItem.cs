/*
 * Describes one generated report item: a Guid, page count, title, data source names, which
 * download formats are enabled, and the file size. It is marked Serializable.
 */
using System;
using System.Collections.Generic;

namespace alnevan.galnelio.report
{
    [Serializable]
    public class ReportItem
    {
        /// <summary>
        /// DataSourceNames starts as an empty list, so it is not null right after construction
        /// unless a caller replaces it.
        /// </summary>
        public ReportItem()
        {
            DataSourceNames = new List<string>();
        }

        private Guid _guid;
        public Guid Guid
        {
            get
            {
                return _guid;
            }
            set
            {
                _guid = value;
            }
        }

        private Int32 _pageCount;
        public Int32 PageCount
        {
            get
            {
                return _pageCount;
            }
            set
            {
                _pageCount = value;
            }
        }

        private String _title;
        public String Title
        {
            get
            {
                return _title;
            }
            set
            {
                _title = value;
            }
        }

        public List<String> DataSourceNames { get; set; }

        /// <summary>
        /// The three download flags are independent and all start false.
        /// </summary>
        public Boolean EnableXlsxDownload { get; set; }

        public Boolean EnableCsvDownload { get; set; }

        public Boolean EnableTxtDownload { get; set; }

        public Int64 FileSize { get; set; }
    }
}
