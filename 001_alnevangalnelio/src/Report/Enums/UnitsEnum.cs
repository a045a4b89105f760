/*
 * Measurement system for reports; English is zero and the default.
 */
namespace alnevan.galnelio.report.enums
{
    public enum UnitsEnum
    {
        English,
        Metric
    }
}
