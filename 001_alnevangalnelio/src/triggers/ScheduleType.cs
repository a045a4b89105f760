/*
 * Schedule kinds: Daily, which is 0 and the default, and Weekly.
 */
namespace alnevan.galnelio.triggers
{ 
    public enum ScheduleType
    {
        Daily,
        Weekly
    }
}
