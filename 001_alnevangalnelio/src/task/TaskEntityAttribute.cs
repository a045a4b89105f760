/*
 * Names the task attributes as string constants and gathers most of them into one array for code
 * that walks them all. Most values carry a Task_ prefix; CreatedDateTime, DocumentTaskIdentifier,
 * TaskName and Legacy_DueDateTime do not. Because they are const, each value is copied into the
 * assemblies that use it at compile time, so changing a value means rebuilding those assemblies
 * too.
 */
namespace alnevan.galnelio.task
{
    public static class TaskEntityAttribute
    {
        #region TaskEntityAttribute
        public const string BIC = "Task_BIC";

        /// <summary>
        /// Not included in All.
        /// </summary>
        public const string DocumentTaskIdentifier = "DocumentTaskIdentifier";

        public const string CompletedDateTime = "Task_CompletedDateTime";

        public const string DateAssigned = "Task_DateAssigned";

        public const string CreatedDateTime = "CreatedDateTime";
        
        public const string Description = "Task_Description";

        /// <summary>
        /// Listed in All; the unprefixed key below is not.
        /// </summary>
        public const string DueDateTime = "Task_DueDateTime";
        
        /// <summary>
        /// Holds the unprefixed key DueDateTime, a different string from the DueDateTime constant's
        /// Task_DueDateTime, so the two never match each other.
        /// </summary>
        public const string Legacy_DueDateTime = "DueDateTime";
        public const string From = "Task_From";
        public const string FromLastName = "Task_FromLastName";
        public const string FromFirstName = "Task_FromFirstName";
        public const string To = "Task_To";

        public const string InMyCourt = "Task_InMyCourt";

        public const string IsComplete = "Task_IsComplete";
        public const string Label = "Task_Label";
        public const string OwnerDomainId = "Task_OwnerDomainId";
        public const string OwnerDomainIsCompany = "Task_OwnerDomainIsCompany";
        public const string OwnerDomainLabel = "Task_OwnerDomainLabel";

        /// <summary>
        /// PartitionLabel and SourceAppLabel are left out of All, so code iterating All skips them.
        /// </summary>
        public const string PartitionLabel = "Task_PartitionLabel";

        public const string PercentComplete = "Task_PercentComplete";
        public const string Priority = "Task_Priority";

        public const string SourceAppLabel = "Task_SourceAppLabel";

        public const string StartDateTime = "Task_StartDateTime";
        public const string Status = "Task_Status";
        public const string ToParticipants = "Task_ToParticipants";
        public const string Type = "Task_Type";
        public const string WorkflowId = "Task_WorkflowId";
        public const string WorkflowRequest = "Task_WorkflowRequest";
        public const string WorkflowResponse = "Task_WorkflowResponse";
        /// <summary>
        /// IsClosed, like IsSharedTask and TaskName below, is left out of All.
        /// </summary>
        public const string IsClosed = "Task_IsClosed";

        public const string ReassignDisabled = "Task_ReassignDisabled";
        public const string IsSharedTask = "Task_IsSharedTask";
        public const string TaskName = "TaskName";

        public const string ReassignedFrom = "Task_ReassignedFrom";
        public const string ReassignedTo = "Task_ReassignedTo";
        public const string OriginalToAccountId = "Task_OriginalToAccountId";

        public const string OriginalTo = "Task_OriginalTo";
        public const string OriginalToName = "Task_OriginalToName";

        public const string DelegateFromContactName = "Task_DelegateFromContactName";
        public const string DelegateToContactName = "Task_DelegateToContactName";

        public const string DelegatedTaskId = "Task_DelegatedTaskId";
        public const string DelegatedTaskDomainId = "Task_DelegatedTaskDomainId";
       
        public const string OriginalTaskId = "Task_OriginalTaskId";
        public const string OriginalTaskDomainId = "Task_OriginalTaskDomainId";

        public const string IsDelegated = "Task_IsDelegated";
        /// <summary>
        /// OriginalToAccountId is listed in All while ToAccountId is not.
        /// </summary>
        public const string ToAccountId = "Task_ToAccountId";

        /// <summary>
        /// All holds 38 of the 46 constants, in its own order rather than declaration order
        /// (FromFirstName comes before FromLastName, ReassignDisabled sits beside the Reassigned
        /// keys). DocumentTaskIdentifier, Legacy_DueDateTime, PartitionLabel, SourceAppLabel,
        /// IsClosed, IsSharedTask, TaskName and ToAccountId are not in it. A constant added above
        /// reaches All only if it is listed here as well.
        /// </summary>
        static string[] _all = {
                                       BIC, 
                                       CompletedDateTime, 
                                       DateAssigned,
                                       CreatedDateTime, 
                                       Description, 
                                       DueDateTime, 
                                       From, 
                                       FromFirstName, 
                                       FromLastName, 
                                       To, 
                                       InMyCourt, 
                                       IsComplete, 
                                       Label, 
                                       OwnerDomainId, 
                                       OwnerDomainIsCompany, 
                                       OwnerDomainLabel, 
                                       PercentComplete, 
                                       Priority,
                                       ReassignDisabled,
                                       ReassignedFrom,
                                       ReassignedTo,
                                       StartDateTime, 
                                       Status, 
                                       ToParticipants, 
                                       Type, 
                                       WorkflowId, 
                                       WorkflowRequest, 
                                       WorkflowResponse, 
                                       OriginalToAccountId,
                                       OriginalTo, 
                                       OriginalToName,        
                                       DelegateFromContactName, 
                                       DelegateToContactName, 
                                       DelegatedTaskId,
                                       DelegatedTaskDomainId, 
                                       OriginalTaskId,
                                       OriginalTaskDomainId,
                                       IsDelegated
                                   };
        /// <summary>
        /// Returns the one shared array itself, not a copy, so an element written through All is
        /// seen by every later reader of All.
        /// </summary>
        public static string[] All
        {
            get { return _all; }
        }
        #endregion TaskEntityAttribute
    }
}
