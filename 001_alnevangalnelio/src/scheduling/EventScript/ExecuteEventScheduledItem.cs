
namespace alnevan.galnelio.scheduling.EventScript
{
    public class ExecuteEventEntityDef
    {
        /// <summary>
        /// Execute Event Scheduled Item Entity
        /// </summary>
        public const string ExecuteEventScheduledItem = @"alnevan_Scheduling.alnevan_ExecuteEventScheduledItem";
    }

    /// <summary>
    /// Scheduled item that raises a named event for one entity, identified by ScheduledEntityDef
    /// and ScheduledEntityId.
    /// </summary>
    public class ExecuteEventScheduledItem : ScheduledItem
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public ExecuteEventScheduledItem()
        {
            EntityDef = EntityDef = EventScript.ExecuteEventEntityDef.ExecuteEventScheduledItem;
            // Event items default to recurring; callers still supply the schedules.
            ScheduleType = alnevan.galnelio.scheduling.ScheduleType.Recurring;
        }

        /// <summary>
        /// Event Name
        /// </summary>
        public string EventName { get; set; }

        /// <summary>
        /// scheduled for entity def
        /// </summary>
        public string ScheduledEntityDef { get; set; }

        /// <summary>
        /// scheduled for entity id
        /// </summary>
        public long ScheduledEntityId { get; set; }

    }
}
