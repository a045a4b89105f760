using System;

namespace alnevan.galnelio.task
{
    public class TaskModel
    {
        public long Id { get; set; }
        //This property links this task to its definition, which is stored in the DCBase
        public Nullable<Guid> Key { get; set; }
        public string SourceAppName { get; set; }
        public long DomainId { get; set; }
        public long FromAlnevanPersonId { get; set; }
        public Guid FromPersonId { get; set; }
        public string FromLabel { get; set; }
        public long SourceEntityId { get; set; }
        public DateTime? AssignedDateTime { get; set; }
        /// <summary>
        /// Non-nullable: an unset value reads as DateTime.MinValue, unlike AssignedDateTime, which
        /// stays null.
        /// </summary>
        public DateTime CreatedDateTime { get; set; }
    }
}
