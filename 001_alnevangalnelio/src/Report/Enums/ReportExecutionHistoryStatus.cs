namespace alnevan.galnelio.Report.Enums;

/// <summary>
/// Only two outcomes are recorded, so a run is either Completed or Failed.
/// </summary>
public enum ReportExecutionHistoryStatus
{
    Completed,
    Failed,
}
