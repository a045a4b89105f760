/*
 * Horizontal alignment of report content; Left is the zero default.
 */
namespace alnevan.galnelio.report.enums
{
    public enum HorizontalAlignmentEnum
    {
        Left,
        Center,
        Right
    }
}
