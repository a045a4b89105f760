/*
 * A scheduled item with no fields of its own. Its constructor sets its EntityDef string and marks
 * ScheduleType as Recurring before any caller changes it.
 */
namespace alnevan.galnelio.scheduling.CheckInboundEmail
{
    public class CheckInboundEmailScheduledItem : ScheduledItem
    {
        public CheckInboundEmailScheduledItem()
        {
            this.EntityDef = "alnevan_Scheduling.alnevan_CheckInboundEmailScheduledItem";

            this.ScheduleType = galnelio.scheduling.ScheduleType.Recurring;
        }
    }
}
