/*
 * Carries the data for adding a person to a domain: contact and initiator details, several numeric
 * ids, header, footer and error text, three entity keys, and a nested company registration. It is
 * a plain set of get/set properties with no validation. NewDomainUserLoader turns it into XML and
 * back. The Registered* fields, DomainKey, RegistrationType, OriginatingCompanyName and
 * RegisteredCompany go into a separate RegistrationInfo element. HasCommunityCompany is the only
 * derived value.
 */
using alnevan.galnelio.entity;

namespace alnevan.galnelio.domain
{
    public class NewDomainUser
    {
        /// <summary>
        /// The three EntityKey fields start as null. The loader writes each one only when it is
        /// set, and reads each one only when both its wrapper element and the Key child are
        /// present.
        /// </summary>
        private EntityKey _communityContactKey;
        private EntityKey _communityCompanyKey;
        private string _originatingCompanyName;
        private string _companyName;
        private string _cultureCode;
        private long _domainContactDomainId;
        private long _domainContactId;
        private long _inviteDomainContactId;
        private long _domainId;
        private string _domainKey;
        private long _domainUserId;
        private string _emailAddress;
        private string _errorContent;
        private string _firstName;
        private string _footerContent;
        private string _headerContent;
        private bool _inDomainCompany;
        private string _initiatorContactName;
        private long _initiatorDomainUserId;
        private string _initiatorEmailAddress;
        private string _lastName;
        private long _pendingDomainUserId;
        private long _profileDomainUserId;
        /// <summary>
        /// PersonId and RegisteredPersonId are Guid values, so an unset id is Guid.Empty rather
        /// than null.
        /// </summary>
        private System.Guid _personId;
        private long _registeredAccountId;
        private long _registeredDomainId;
        private string _registeredEmailAddress;
        private string _registeredFirstName;
        private string _registeredLastName;
        private System.Guid _registeredPersonId;
        private bool _registrationIsNew;
        private EntityKey _workflowKey;
        private string _assignmentToken;
        /// <summary>
        /// The constructor makes this non-null, but the setter still accepts null. In that case
        /// CreateRegistrationXml writes no RegisteredCompany element.
        /// </summary>
        private CompanyRegistration _registeredCompany;
        private DomainRegistrationType _registrationType;
        public EntityKey CommunityContactKey { get => _communityContactKey; set => _communityContactKey = value; }
        public EntityKey CommunityCompanyKey { get => _communityCompanyKey; set => _communityCompanyKey = value; }
        public string OriginatingCompanyName { get => _originatingCompanyName; set => _originatingCompanyName = value; }
        public string CompanyName { get => _companyName; set => _companyName = value; }
        public string CultureCode { get => _cultureCode; set => _cultureCode = value; }
        public long DomainContactDomainId { get => _domainContactDomainId; set => _domainContactDomainId = value; }
        public long DomainContactId { get => _domainContactId; set => _domainContactId = value; }
        public long InviteDomainContactId { get => _inviteDomainContactId; set => _inviteDomainContactId = value; }
        public long DomainId { get => _domainId; set => _domainId = value; }
        public string DomainKey { get => _domainKey; set => _domainKey = value; }
        public long DomainUserId { get => _domainUserId; set => _domainUserId = value; }
        public string EmailAddress { get => _emailAddress; set => _emailAddress = value; }
        public string ErrorContent { get => _errorContent; set => _errorContent = value; }
        public string FirstName { get => _firstName; set => _firstName = value; }
        public string FooterContent { get => _footerContent; set => _footerContent = value; }
        public string HeaderContent { get => _headerContent; set => _headerContent = value; }
        public bool InDomainCompany { get => _inDomainCompany; set => _inDomainCompany = value; }
        public string InitiatorContactName { get => _initiatorContactName; set => _initiatorContactName = value; }
        public long InitiatorDomainUserId { get => _initiatorDomainUserId; set => _initiatorDomainUserId = value; }
        public string InitiatorEmailAddress { get => _initiatorEmailAddress; set => _initiatorEmailAddress = value; }
        public string LastName { get => _lastName; set => _lastName = value; }
        public long PendingDomainUserId { get => _pendingDomainUserId; set => _pendingDomainUserId = value; }
        public long ProfileDomainUserId { get => _profileDomainUserId; set => _profileDomainUserId = value; }
        public System.Guid PersonId { get => _personId; set => _personId = value; }
        public long RegisteredAccountId { get => _registeredAccountId; set => _registeredAccountId = value; }
        public long RegisteredDomainId { get => _registeredDomainId; set => _registeredDomainId = value; }
        public string RegisteredEmailAddress { get => _registeredEmailAddress; set => _registeredEmailAddress = value; }
        public string RegisteredFirstName { get => _registeredFirstName; set => _registeredFirstName = value; }
        public string RegisteredLastName { get => _registeredLastName; set => _registeredLastName = value; }
        public System.Guid RegisteredPersonId { get => _registeredPersonId; set => _registeredPersonId = value; }
        public bool RegistrationIsNew { get => _registrationIsNew; set => _registrationIsNew = value; }
        public EntityKey WorkflowKey { get => _workflowKey; set => _workflowKey = value; }
        public string AssignmentToken { get => _assignmentToken; set => _assignmentToken = value; }
        public CompanyRegistration RegisteredCompany { get => _registeredCompany; set => _registeredCompany = value; }
        public DomainRegistrationType RegistrationType { get => _registrationType; set => _registrationType = value; }
        /// <summary>
        /// Creating an empty CompanyRegistration up front has two effects. CreateRegistrationXml
        /// writes a RegisteredCompany element even for a fresh instance. HydrateRegistrationFromXml
        /// leaves this empty object in place when the XML has no RegisteredCompany element.
        /// </summary>
        public NewDomainUser()
        {
            RegisteredCompany = new CompanyRegistration();
        }
        /// <summary>
        /// True only when CommunityCompanyKey is set and its IsEmpty reports false. The &amp;&amp;
        /// short-circuits, so a null key yields false instead of throwing.
        /// </summary>
        public bool HasCommunityCompany
        {
            get
            {
                return CommunityCompanyKey != null && !CommunityCompanyKey.IsEmpty();
            }
        }
    }
}
