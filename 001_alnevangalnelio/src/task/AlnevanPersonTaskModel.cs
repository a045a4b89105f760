/*
 * Holds one task as it stands for one person. It records the sender and recipient, the original
 * recipient and the delegation parties, the subject, schedule, progress and closed state. It also
 * holds ids linking the task to task, hub, workflow and sharing records. It has no behaviour;
 * every member is an auto-property that other code fills and reads.
 */
using System;

namespace alnevan.galnelio.task
{
    public class AlnevanPersonTaskModel
    {
        public long Id { get; set; }
        public long TaskId { get; set; }
        //This property links this task to its definition, which is stored in the DCBase
        public Nullable<Guid> TaskKey { get; set; }
        public long TaskSourceDomainId { get; set; }
        public long DomainId { get; set; }
        public long PartitionId { get; set; }
        public long FromAlnevanPersonId { get; set; }
        public string FromLabel { get; set; }
        public string FromFirstName { get; set; }
        public string FromLastName { get; set; }
        public long ToAlnevanPersonId { get; set; }
        /// <summary>
        /// Unlike ToAlnevanPersonId, which reads zero when unset, the OriginalTo ids are nullable,
        /// so null marks an original recipient that was never recorded.
        /// </summary>
        public long? OriginalToAlnevanPersonId { get; set; }
        public long? OriginalToAccountId { get; set; }
        public long? OriginalToContactDomainId { get; set; }
        public long? OriginalToContactEntityId { get; set; }
        public string OriginalToContactName { get; set; }
        public string ToLabel { get; set; }
        public string ToDomainProfileKey { get; set; }
        public string Subject { get; set; }
        public string SourceAppLabel { get; set; }
        public string PartitionLabel { get; set; }
        public long? SharedToEntityId { get; set; }
        public string SharedToDomainShareId { get; set; }
        public string SharedToDomainKey { get; set; }

        public string Status { get; set; }
        public string Priority { get; set; }
        /// <summary>
        /// Nullable, so an unknown percentage (null) stays distinct from 0.
        /// </summary>
        public decimal? PercentComplete { get; set; }
        public string Description { get; set; }
        public bool IsClosed { get; set; }
        public DateTime? StartDateTime { get; set; }
        public DateTime? DueDateTime { get; set; }
        public DateTime? AssignedDateTime { get; set; }
        public DateTime? CompletedDateTime { get; set; }
        public bool IsActive { get; set; }
        public long? TaskEntityId { get; set; }
        /// <summary>
        /// Nullable&lt;long&gt; and long? are the same type; both spellings occur in this class and
        /// mean the same thing.
        /// </summary>
        public Nullable<long> SourceHubTaskEntityId { get; set; }
        public Nullable<long> SourceHubShadowTaskEntityId { get; set; }
        public long? SourceWorkflowTaskEntityId { get; set; }

        /// <summary>
        /// Each delegation side is a contact domain id, a contact entity id and a name, all
        /// optional and set separately.
        /// </summary>
        public long? DelegateFromContactDomainId { get; set; }
        public long? DelegateFromContactEntityId { get; set; }
        public string DelegateFromContactName { get; set; }
        public long? DelegateToContactDomainId { get; set; }
        public long? DelegateToContactEntityId { get; set; }
        public string DelegateToContactName { get; set; }
        /// <summary>
        /// The delegated and original task links each pair a domain id with a task id; nothing here
        /// keeps the two halves in step.
        /// </summary>
        public Nullable<long> DelegatedAlnevanPersonTaskDomainId { get; set; }
        public Nullable<long> DelegatedAlnevanPersonTaskId { get; set; }
        public Nullable<long> OriginalAlnevanPersonTaskDomainId { get; set; }
        public Nullable<long> OriginalAlnevanPersonTaskId { get; set; }

        public Nullable<Guid> ToPersonId { get; set; }

        public Nullable<long> CommunityKeyId { get; set; }

        public Nullable<long> CompanyKeyId { get; set; }
    }
}
