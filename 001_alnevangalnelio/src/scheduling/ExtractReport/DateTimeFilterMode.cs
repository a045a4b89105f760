/*
 * Date filter modes; None is 0, so an unset mode reads as None.
 */
namespace alnevan.galnelio.scheduling.ExtractReport
{
    public enum DateTimeFilterMode
    {
        None = 0,
        DayCount = 1,
        DateTimeRange = 2,
    }
}
