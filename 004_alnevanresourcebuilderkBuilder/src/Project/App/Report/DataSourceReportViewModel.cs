using alnevan.galnelio.reporting;

namespace alnevan.resourcebuilder.kBuilder.Project.App.Report
{
    /// <summary>
    /// Same simple name as its generic base in this namespace, which the arity tells apart.
    /// </summary>
    public class DataSourceReportViewModel : DataSourceReportViewModel<DataSourceReport>
    {
        /// <summary>
        /// Passes the report to the base unchanged.
        /// </summary>
        public DataSourceReportViewModel(DataSourceReport dataSourceReport) : base(dataSourceReport) { }
    }
}
