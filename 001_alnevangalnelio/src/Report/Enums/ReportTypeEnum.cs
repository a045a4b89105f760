/*
 * The kind of report item; Report, the first member, is the default.
 */
namespace alnevan.galnelio.report.enums
{
    public enum ReportTypeEnum
    {
        Report,
        View,
        Standalone,
        ListingWithSearch
    }
}
