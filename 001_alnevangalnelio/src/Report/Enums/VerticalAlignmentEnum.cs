/*
 * Vertical alignment of report content; Top is the zero default.
 */
namespace alnevan.galnelio.report.enums
{
    public enum VerticalAlignmentEnum
    {
        Top,
        Center,
        Bottom
    }
}
