/*
 * Paper sizes a report page can use; the first one is the default.
 */
namespace alnevan.galnelio.report.enums
{
    public enum PageSizeEnum
    {
        EightAndHalfByEleven,
        Legal,
        ElevenBySeventeen,
        A4,
        A5
    }
}
