/*
 * Recurrence interval; None is zero, followed by daily through yearly.
 */
namespace alnevan.galnelio.recurrence
{
    public enum RecurrenceFrequency
    {
        None,
        Daily,
        Weekly,
        Monthly,
        Yearly
    }
}
