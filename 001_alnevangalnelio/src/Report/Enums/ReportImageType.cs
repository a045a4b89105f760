/*
 * Whether a report image comes from a data source or is static.
 */
namespace alnevan.galnelio.report.enums
{
    public enum ReportImageType
    {
        DataSource,
        Static
    }
}
