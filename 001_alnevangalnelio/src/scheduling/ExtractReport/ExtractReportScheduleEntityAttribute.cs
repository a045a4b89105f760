/*
 * Collects the attribute names of an extract report schedule as string constants, so code reading
 * or writing those attributes shares one spelling. DataTimeRangeStart and DataTimeRangeEnd are
 * spelled that way in the names themselves.
 */
namespace alnevan.galnelio.scheduling.ExtractReport
{
    public class ExtractReportScheduleEntityAttribute
    {
        public const string Extract = "Extract";
        public const string StartTime = "StartTime";
        public const string Recurrence = "Recurrence";
        public const string OutputProject = "OutputProject";
        public const string DateTimeFilterMode = "DateTimeFilterMode";
        public const string ReportDayCount = "ReportDayCount";
        public const string DataTimeRangeStart = "DataTimeRangeStart";
        public const string DataTimeRangeEnd = "DataTimeRangeEnd";
        public const string OutputFormat = "OutputFormat";
        public const string Clients = "Clients";
        public const string IncludeLinkedDomains = "IncludeLinkedDomains";
    }
}
