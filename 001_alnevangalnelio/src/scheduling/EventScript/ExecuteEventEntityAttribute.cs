/*
 * Attribute names for an execute-event item: the event name, and the scheduled entity definition
 * and id.
 */
namespace alnevan.galnelio.scheduling.EventScript
{
    public static class ExecuteEventEntityAttribute
    {
        public const string EventName = "EventName";
        public const string ScheduledEntityDef = "ScheduledEntityDef";
        public const string ScheduledEntityId = "ScheduledEntityId";
    }
}
