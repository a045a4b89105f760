/*
 * Data-contract bundle of invitation details: the invitation entry, its artifacts, matching
 * registration companies and default password settings, each serialized as a data member.
 */
using alnevan.galnelio.account;
using alnevan.galnelio.kpi.onboarding;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace alnevan.galnelio.launch
{
    [DataContract]
    public class InvitationInfo
    {
        [DataMember]
        public InvitationEntry InvitationData { get; set; }
        [DataMember]
        public InvitationArtifacts InvitationArtifacts { get; set; }
        [DataMember]
        public List<RegistrationCompanyMatch> RegistrationCompanyMatch { get; set; }
        [DataMember]
        public PasswordSettings DefaultPasswordSettings { get; set; }
    }
}
