/*
 * Alignment choices numbered 0 to 3; Default is 0, which is the unset value.
 */
namespace alnevan.galnelio.scheduling
{
    public enum TimeAlignmentType
    {
        Default,
        NextMinute,
        NextHour,
        NextDay
    }
}
