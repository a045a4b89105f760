/*
 * How a recurrence ends: after a count or by a date.
 */
namespace alnevan.galnelio.recurrence
{
    public enum RecurrenceEndBy
    {
        Count,
        Date
    }
}
