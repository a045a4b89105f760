using alnevan.galnelio.reporting;

namespace alnevan.resourcebuilder.kBuilder.Project.App.Report
{
    /// <summary>
    /// Same simple name as its generic base; the fully qualified base avoids ambiguity.
    /// </summary>
    public class DataSourceReportViewModel : galnelio.reporting.DataSourceReportViewModel<DataSourceReport>
    {
        /// <summary>
        /// Passes the report to the base unchanged.
        /// </summary>
        public DataSourceReportViewModel(DataSourceReport dataSourceReport) : base(dataSourceReport) { }
    }
}
