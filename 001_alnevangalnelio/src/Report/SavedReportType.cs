/*
 * Format for saved reports; JSON is the only member, with value zero.
 */
namespace alnevan.galnelio.report
{
    public enum SavedReportType
    {
        JSON
    }
}
