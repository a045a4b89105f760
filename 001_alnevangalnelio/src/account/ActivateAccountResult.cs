/*
 * Serializable result of an account activation: a culture code, a message, a queue id and a flag
 * for creating a new company.
 */
using System.Runtime.Serialization;

namespace alnevan.galnelio.account
{
    [DataContract]
    public class ActivateAccountResult
    {
        [DataMember] public string CultureCode { get; set; }
        [DataMember] public string Message { get; set; }
        [DataMember] public long QueueId { get; set; }
        [DataMember] public bool CreatingNewCompany { get; set; }
    }
}
