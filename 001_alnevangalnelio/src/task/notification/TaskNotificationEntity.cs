/*
 * Names used for a task notification entity: how its begin date is chosen, the attribute keys it
 * stores, and its entity definition name.
 */
namespace alnevan.galnelio.task.notification
{
    /// <summary>
    /// Default is 0, so an unset BeginDateType field reads as Default, not CurrentDate.
    /// </summary>
    public enum BeginDateType
    {
        Default,
        CurrentDate,
        DateAttribute
    };

    public static class TaskNotificationEntityAttribute
    {
        /// <summary>
        /// The keys that follow come mostly in domain key and id pairs: task, task data and person
        /// task.
        /// </summary>
        public const string ParticipantKey = @"ParticipantKey";      

        public const string TaskDomainKey = @"TaskDomainKey";
        public const string TaskId = @"TaskId";

        public const string TaskDataDomainKey = @"TaskDataDomainKey";
        public const string TaskDataId = @"TaskDataId";

        public const string AlnevanPersonTaskDomainId = @"AlnevanPersonTaskDomainId";
        public const string AlnevanPersonTaskId = @"AlnevanPersonTaskId";

        /// <summary>
        /// Inside this class the simple name BeginDateType resolves to this string, not to the enum
        /// above, so code here must qualify the enum.
        /// </summary>
        public const string BeginDateType = @"BeginDateType";
        public const string BeginDateAttribute = @"BeginDateAttribute";

        public const string AdhocEmailDisabled = @"AdhocEmailDisabled";
        public const string OutboundEmailDisabled = @"OutboundEmailDisabled";
    }

    public static class TaskNotificationEntityDef 
    {
        public const string TaskNotification = @"alnevan_Task.alnevan_TaskNotification";        
    }
}
