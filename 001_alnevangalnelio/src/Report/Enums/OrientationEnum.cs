/*
 * Page orientation for a report; Portrait is the zero default.
 */
namespace alnevan.galnelio.report.enums
{
    public enum OrientationEnum
    {
        Portrait,
        Landscape
    }
}
