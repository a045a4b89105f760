/*
 * Serializable status of an account activation: whether it is still pending, and the Guid that
 * identifies its activation link.
 */
using System;
using System.Runtime.Serialization;

namespace alnevan.galnelio.account
{
    using System;
    using alnevan.galnelio.common;
    using alnevan.galnelio.loader;
    using alnevan.galnelio.utility;

    [DataContract]
    public class AccountActivationStatus
    {
        [DataMember]
        public bool IsPending { get; set; }

        [DataMember]
        public Guid ActivationLinkGuid { get; set; }
    }
}
