/*
 * Data source kinds; JSON is 0, so it is the unset default.
 */
namespace alnevan.galnelio.reporting
{
    public enum ReportDataSourceType
    {
        JSON = 0,
        ObjectBased = 1,
    }
}
