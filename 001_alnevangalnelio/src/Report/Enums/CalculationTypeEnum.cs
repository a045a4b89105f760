/*
 * The aggregate a report calculation applies; None is the zero default.
 */
namespace alnevan.galnelio.report.enums
{
    public enum CalculationTypeEnum
    {
        None,
        Sum,
        Count,
        CountDistinct,
        Average
    }
}
