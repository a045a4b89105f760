/*
 * How often a recertification reminder recurs: daily or weekly.
 */
namespace alnevan.galnelio.recertification
{
    public enum RecurringReminderFrequency
    {
        Daily,
        Weekly
    }
}
