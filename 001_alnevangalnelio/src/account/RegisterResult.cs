/*
 * Serializable registration outcome: completion, pending activation or workflow, the new account
 * and domain ids, two queue ids and a message.
 */
namespace alnevan.galnelio.account
{
    using System.Runtime.Serialization;

    [DataContract]
    public class RegisterResult
    {
        [DataMember]
        public bool IsComplete { get; set; }

        [DataMember]
        public bool ActivationRequired { get; set; }

        [DataMember]
        public bool WorkflowPending { get; set; }

        [DataMember]
        public long AccountId { get; set; }

        [DataMember]
        public long DomainId { get; set; }

        [DataMember]
        public long QueueId { get; set; }

        [DataMember]
        public long WorkflowQueueId { get; set; }

        [DataMember]
        public string Message { get; set; }
    }
}
