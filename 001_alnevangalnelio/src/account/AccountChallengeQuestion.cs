/*
 * Serializable challenge question tied to an account by AccountId, with its own Id, the question
 * text and the stored answer.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace alnevan.galnelio.account
{
    [DataContract]
    public class AccountChallengeQuestion
    {
        [DataMember]
        public long AccountId { get; set; }

        [DataMember]
        public string Answer { get; set; }

        [DataMember]
        public long Id { get; set; }

        [DataMember]
        public string QuestionText { get; set; }
    }
}
