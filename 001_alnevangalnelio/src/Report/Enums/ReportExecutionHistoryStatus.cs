/*
 * Report run outcomes; Completed is 0 and so the default value.
 */
namespace alnevan.galnelio.report.enums;

public enum ReportExecutionHistoryStatus
{
    Completed,
    Failed,
}
