/*
 * Commands the report service accepts; None is zero, so an unset command maps to it.
 */
namespace alnevan.galnelio.report
{
    public enum ReportCommand
    {
        None,
        New,
        EditInDesigner,
        Get,
        GetEntityDef,
        Run,
        RunQuick,
        Save,
        GetReportParametersForReportFileItem,
        ValidateReportFile
    }
}
