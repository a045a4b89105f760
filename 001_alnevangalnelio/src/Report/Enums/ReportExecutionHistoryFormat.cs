/*
 * Output formats recorded for a report run, PDF through Data.
 */
namespace alnevan.galnelio.report.enums;

public enum ReportExecutionHistoryFormat
{
    PDF,
    XLSX,
    CSV,
    TXT,
    Data
}
