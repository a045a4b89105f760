/*
 * Access methods recorded for a report run: View, Download, Scheduled or LogView.
 */
namespace alnevan.galnelio.report.enums;

public enum ReportExecutionHistoryMethod
{
    View,
    Download,
    Scheduled,
    LogView
}
