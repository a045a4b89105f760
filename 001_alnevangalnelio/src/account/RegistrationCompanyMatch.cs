/*
 * Serializable description of a company a registration can match: its community and domain keys,
 * identifier, label, address fields, URL, time zone, SSO and EULA flags, and five password
 * minimums.
 */
namespace alnevan.galnelio.account
{
    using System.Runtime.Serialization;

    [DataContract]
    public class RegistrationCompanyMatch
    {
        [DataMember]
        public string CommunityKey { get; set; }

        [DataMember]
        public string DomainKey { get; set; }

        [DataMember]
        public string DomainCompanyIdentifier { get; set; }

        [DataMember]
        public string Label { get; set; }

        [DataMember]
        public string Country { get; set; }

        [DataMember]
        public string StateProvince { get; set; }

        [DataMember]
        public string PostalCode { get; set; }

        [DataMember]
        public string City { get; set; }

        [DataMember]
        public string Url { get; set; }

        /// <summary>
        /// These five minimums mirror the complexity fields of PasswordSettingData but are separate
        /// properties, so nothing here keeps the two in step.
        /// </summary>
        [DataMember]
        public int PwdMinLength { get; set; }

        [DataMember]
        public int PwdMinUpperCaseCount { get; set; }

        [DataMember]
        public int PwdMinLowerCaseCount { get; set; }

        [DataMember]
        public int PwdMinNumCount { get; set; }

        [DataMember]
        public int PwdMinSpecialCount { get; set; }

        [DataMember]
        public string TimeZone { get; set; }

        [DataMember]
        public bool SsoEnabled { get; set; }

        [DataMember]
        public bool IsEulaSuppressed { get; set; }
    }
}
