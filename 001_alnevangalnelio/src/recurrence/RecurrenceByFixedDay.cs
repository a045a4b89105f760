/*
 * The fixed-day recurrence choice as an enum; False is zero and True is one.
 */
namespace alnevan.galnelio.recurrence
{
    public enum RecurrenceByFixedDay
    {
        False,
        True
    }
}
