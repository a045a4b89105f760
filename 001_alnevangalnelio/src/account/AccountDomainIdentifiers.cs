/*
 * Serializable pair of domain identities for an account, one personal and one company, each with a
 * numeric id, a string key and a label, plus a Guid for the personal side.
 */
using System;
using System.Runtime.Serialization;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.account
{
    [DataContract]
    public class AccountDomainIdentifiers
    {
        [DataMember]
        public long PersonalDomainId { get; set; }

        [DataMember]
        public string PersonalDomainKey { get; set; }

        [DataMember]
        public string PersonalLabel { get; set; }

        [DataMember]
        public Guid PersonalGlobalPersonId { get; set; }

        [DataMember]
        public long CompanyDomainId { get; set; }

        [DataMember]
        public string CompanyDomainKey { get; set; }

        [DataMember]
        public string CompanyLabel { get; set; }
    }
}
