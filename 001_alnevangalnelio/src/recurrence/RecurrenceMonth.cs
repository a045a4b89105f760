/*
 * Months for recurrence rules; None is 0, so January through December are 1 to 12.
 */
namespace alnevan.galnelio.recurrence
{
    public enum RecurrenceMonth
    {
        None,
        January,
        February,
        March,
        April,
        May,
        June,
        July,
        August,
        September,
        October,
        November,
        December
    }
}
