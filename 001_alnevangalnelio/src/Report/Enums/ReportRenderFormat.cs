namespace alnevan.galnelio.report.enums;

public enum ReportRenderFormat
{
    /// <summary>
    /// Default is zero, so an unset value means the native format of the report.
    /// </summary>
    Default, // native to the report being executed. typically PDF for reports local to an application
    Pdf,
    Csv,
    Excel,
    Txt,
    /// <summary>
    /// A data reference rather than a rendered report
    /// </summary>
    Data
}
