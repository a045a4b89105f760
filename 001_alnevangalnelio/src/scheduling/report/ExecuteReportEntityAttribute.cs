/*
 * Attribute name that holds the report subscription id for an item that runs a report.
 */
namespace alnevan.galnelio.scheduling.report
{
    public static class ExecuteReportEntityAttribute
    {
        public const string ReportSubscriptionId = "ReportSubscriptionId";
    }
}
