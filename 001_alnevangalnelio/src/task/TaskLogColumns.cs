/*
 * Names the task log columns as upper-case string constants and lists them in one array, in
 * declaration order from From through Status.
 */
namespace alnevan.galnelio.task
{
    public static class TaskLogColumns
    {
        public const string From = "FROM";
        public const string To = "TO";
        public const string Subject = "SUBJECT";
        public const string AssignedDate = "ASSIGNED_DATE";
        public const string DueDate = "DUE_DATE";
        public const string App = "APP";
        public const string Project = "PROJECT";
        public const string PercentComplete = "PERCENT_COMPLETE";
        public const string CompletedDate = "COMPLETED_DATE";
        public const string DelegatedBy = "DELEGATED_BY";
        public const string DelegatedTo = "DELEGATED_TO";
        public const string Description = "DESCRIPTION";
        public const string Priority = "PRIORITY";
        public const string StartDate = "START_DATE";
        public const string Status = "STATUS";
        /// <summary>
        /// CREATED_DATETIME is the one constant not placed in All, so code that walks All never
        /// sees it.
        /// </summary>
        public const string CreatedDateTime = "CREATED_DATETIME";

        /// <summary>
        /// static readonly fixes which array the field refers to, but its 15 elements can still be
        /// overwritten, and any change is seen by every user of All.
        /// </summary>
        public static readonly string[] All = new string[] 
                 {
                     From, 
                     To, 
                     Subject, 
                     AssignedDate, 
                     DueDate, 
                     App, 
                     Project,
                     PercentComplete,
                     CompletedDate,
                     DelegatedBy,
                     DelegatedTo,
                     Description,
                     Priority,
                     StartDate,
                     Status
                 };
    }
}
