/*
 * Element and attribute names for report item XML. ReportItems and ReportItem, and DataSourceNames
 * and DataSourceName, are plural and singular pairs, and the three download flags cover xlsx, csv
 * and txt.
 */
namespace alnevan.galnelio.report.loader
{
    public static class ReportItemXml
    {
        public const string ReportItem = "ReportItem";
        public const string ReportItems = "ReportItems";
        public const string Guid = "Guid";
        public const string PageCount = "PageCount";
        public const string Title = "Title";
        public const string DataSourceNames = "DataSourceNames";
        public const string DataSourceName = "DataSourceName";
        public const string EnableXlsxDownload = "EnableXlsxDownload";
        public const string EnableCsvDownload = "EnableCsvDownload";
        public const string EnableTxtDownload = "EnableTxtDownload";
        public const string FileSize = "FileSize";
    }
}
