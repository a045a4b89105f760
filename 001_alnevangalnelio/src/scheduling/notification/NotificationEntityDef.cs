/*
 * Entity definition name for notification message scheduled items, written in the same
 * module-dot-entity form as the other scheduling names.
 */
namespace alnevan.galnelio.scheduling.notification
{
    public static class NotificationEntityDef
    {
        public const string NotificationMessageScheduledItem = "alnevan_Scheduling.alnevan_NotificationMessageScheduledItem";
    }
}
