/*
 * Holds a domain's invitation setting: a flag and an extra-information text for user invitations.
 */
namespace alnevan.galnelio.kpi.domain.invitation
{
    public class DomainInvitationConfiguration
    {
        public DomainInvitationConfiguration()
        {
        }

        /// <summary>
        /// Copies both fields from other; a null argument throws NullReferenceException.
        /// </summary>
        public DomainInvitationConfiguration(DomainInvitationConfiguration other)
        {
            AllowUserInvitationAdditionalInfo = other.AllowUserInvitationAdditionalInfo;
            UserInvitationAdditionalInfo = other.UserInvitationAdditionalInfo;
        }

        public bool AllowUserInvitationAdditionalInfo { get; set; }

        public string UserInvitationAdditionalInfo { get; set; }
    }
}
