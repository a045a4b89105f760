/*
 * Which week in a month a recurrence targets; None is zero.
 */
namespace alnevan.galnelio.recurrence
{
    public enum RecurrenceWeekFrequency
    {
        None,
        First,
        Second,
        Third,
        Fourth,
        Last
    }
}
