namespace alnevan.galnelio.report.enums;

/// <summary>
/// Defines possible report installation formats.
/// </summary>
public enum ReportExecutionHistoryInstallation
{
    AppDef,
    External
}
