/*
 * Data-contract result of a launch access call, combining an error message, auth information, a
 * session, flags for code sent, user found and required password change, an activity page and
 * invitation details.
 */
using alnevan.galnelio.message;
using alnevan.galnelio.session;
using System.Runtime.Serialization;

namespace alnevan.galnelio.launch
{
    [DataContract]
    public class LaunchAccessResult
    {
        [DataMember]
        public ErrorMessage Error { get; set; }
        [DataMember]
        public AuthInformationResult AuthInformation { get; set; }
        [DataMember]
        public Session Session { get; set; }
        [DataMember]
        public bool CodeSent { get; set; }
        [DataMember]
        public bool Found { get; set; }
        [DataMember]
        public bool PasswordChangeRequired { get; set; }
        [DataMember]
        public ActivityInfoBatch Activities { get; set; }
        [DataMember]
        public InvitationInfo InvitationInfo { get; set; }
    }
}
