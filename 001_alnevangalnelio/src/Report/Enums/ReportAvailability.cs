/*
 * Who can use a report: everyone, a group, or Me.
 */
namespace alnevan.galnelio.report.enums
{
    public enum ReportAvailability
    {
        Everyone,
        Group,
        Me
    }
}
