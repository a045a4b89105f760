/*
 * Schedule recurrence intervals; None is 0, so an unset value means no recurrence.
 */
namespace alnevan.galnelio.app.deployment;

public enum ScheduleRecurrenceFrequency
{
    None,
    Minute,
    Hour,
    Daily,
    Weekly,
    Monthly
}
