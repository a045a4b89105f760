/*
 * Attribute name strings for hub tasks and shadow entities, plus the two task list names. Being
 * const, the texts are copied into calling code at compile time, so changing one means rebuilding
 * those callers.
 */
namespace alnevan.galnelio.task
{
    public static class HubTaskAndShadowEntityAttribute
    {
        public const string State = @"State";
        public const string Name = @"Name";
        public const string Path = @"Path";
        public const string Actor = @"Actor";
        public const string Participant = @"Participant";
        public const string ParticipantTask = @"ParticipantTask";
        public const string TaskData = @"TaskData";
        /// <summary>
        /// Shadow members put an underscore after Shadow in their text, so ShadowIsReassign is
        /// "Shadow_IsReassign"; SharedToDomainShareId, SharedToEntityId and DomainProfileKey have
        /// no underscore.
        /// </summary>
        public const string ShadowIsShadow = @"Shadow_IsShadow";
        public const string ShadowIsReassign = @"Shadow_IsReassign";
        public const string ShadowKey = @"Shadow_Key";
        public const string ShadowApp = @"Shadow_App";
        public const string ShadowList = @"Shadow_List";
        public const string ShadowParticipant = @"Shadow_Participant";
        public const string SharedToDomainShareId = @"SharedToDomainShareId";
        public const string ShadowIsActive = @"Shadow_IsActive";
        public const string SharedToEntityId = @"SharedToEntityId";
        public const string ShadowReassignMessage = @"Shadow_ReassignMessage";
        public const string ShadowReassignToContactEntityId = @"Shadow_ReassignToContactEntityId";
        public const string ShadowReassignNotifyOriginator = @"Shadow_ReassignNotifyOriginator";
        public const string DomainProfileKey = @"DomainProfileKey";
        public const string AlnevanPersonTask = @"AlnevanPersonTask";
        /// <summary>
        /// Same text as TaskNotificationEntityAttribute.AlnevanPersonTaskId, so both constants
        /// yield one string.
        /// </summary>
        public const string AlnevanPersonTaskId = @"AlnevanPersonTaskId";
    }

    public static class TaskLists
    {
        /// <summary>
        /// These list names are upper case, unlike every other value in this file, so they match
        /// only exact upper-case text.
        /// </summary>
        public const string Active = @"ACTIVE";
        public const string Completed = @"COMPLETED";
    }
}
