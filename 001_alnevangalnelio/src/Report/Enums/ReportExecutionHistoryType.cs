/*
 * Three report kinds recorded in run history; Adhoc is 0, the default.
 */
namespace alnevan.galnelio.report.enums;

public enum ReportExecutionHistoryType
{
    Adhoc,
    Stimulsoft,
    DevExpress
}
