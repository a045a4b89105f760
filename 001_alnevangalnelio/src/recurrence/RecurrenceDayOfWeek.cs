/*
 * Recurrence weekday; None is 0 and Sunday is 1, unlike System.DayOfWeek.
 */
namespace alnevan.galnelio.recurrence
{
    public enum RecurrenceDayOfWeek
    {
        None,
        Sunday,
        Monday,
        Tuesday,
        Wednesday,
        Thursday,
        Friday,
        Saturday
    }
}
