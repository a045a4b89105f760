/*
 * The editor used for a report; Default holds the zero value.
 */
namespace alnevan.galnelio.report.enums
{
    public enum ReportEditor
    {
        Default,
        ReportFile,
        Designer,
        Wizard
    }
}
