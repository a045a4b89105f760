namespace alnevan.galnelio.Report.Enums;

/// <summary>
/// Defines possible report installation formats.
/// </summary>
public enum ReportExecutionHistoryInstallation
{
    AppDef,
    External
}
