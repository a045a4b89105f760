/*
 * A data contract that carries only a domain user id for serialization.
 */
using System.Runtime.Serialization;

namespace alnevan.galnelio.license
{
    [DataContract]
    public class User
    {
        [DataMember]
        public long DomainUserId { get; set; }

        public User()
        {
        }
    }
}
