/*
 * Holds the XML element names for a new domain user: ids for the account license, domain, contact,
 * person and subscription, community keys, content blocks, initiator details, workflow key and
 * registration results. Every value equals its constant's name. Because these are C# constants,
 * callers compile the values in, so renaming one needs them rebuilt.
 */
namespace alnevan.galnelio.domain.loader
{
    /// <summary>
    /// Holds the XML element names related to a new domain user.
    /// </summary>
    public static class NewDomainUserXml
    {
        public const string NewDomainUser = "NewDomainUser";
        public const string NewDomainUsers = "NewDomainUsers";
        public const string AccountLicenseId = "AccountLicenseId";
        public const string AssignmentToken = "AssignmentToken";
        public const string CommunityContactKey = "CommunityContactKey";
        public const string CommunityCompanyKey = "CommunityCompanyKey";
        public const string CommunityKey = "CommunityKey";
        public const string CompanyName = "CompanyName";
        public const string CultureCode = "CultureCode";
        public const string DomainContactId = "DomainContactId";
        /// <summary>
        /// InviteDomainContactId and DomainContactDomainId are distinct elements from
        /// DomainContactId, so each of the three must be read under its own name.
        /// </summary>
        public const string InviteDomainContactId = "InviteDomainContactId";
        public const string DomainContactDomainId = "DomainContactDomainId";
        public const string DomainId = "DomainId";
        public const string DomainKey = "DomainKey";
        public const string DomainUserId = "DomainUserId";
        public const string EmailAddress = "EmailAddress";
        /// <summary>
        /// ErrorContent, FooterContent and HeaderContent name content blocks rather than
        /// identifiers.
        /// </summary>
        public const string ErrorContent = "ErrorContent";
        public const string FirstName = "FirstName";
        public const string FooterContent = "FooterContent";
        public const string HeaderContent = "HeaderContent";
        public const string InDomainCompany = "InDomainCompany";
        /// <summary>
        /// InitiatorContactName and InitiatorDomainUserId belong with InitiatorEmailAddress, which
        /// is declared at the end of the class.
        /// </summary>
        public const string InitiatorContactName = "InitiatorContactName";
        public const string InitiatorDomainUserId = "InitiatorDomainUserId";
        public const string LastName = "LastName";
        public const string OriginatingCompanyName = "OriginatingCompanyName";
        public const string PendingDomainUserId = "PendingDomainUserId";
        public const string PersonId = "PersonId";
        public const string SubscriptionId = "SubscriptionId";
        public const string WorkflowKey = "WorkflowKey";
        /// <summary>
        /// RegistrationType is followed by RegistrationInfo, RegistrationIsNew and the Registered
        /// names, which give the registered person's name, email, account, license flag, person id,
        /// domain id and company.
        /// </summary>
        public const string RegistrationType = "RegistrationType";
        public const string RegistrationInfo = "RegistrationInfo";
        public const string RegistrationIsNew = "RegistrationIsNew";
        public const string RegisteredFirstName = "RegisteredFirstName";
        public const string RegisteredLastName = "RegisteredLastName";
        public const string RegisteredEmailAddress = "RegisteredEmailAddress";
        public const string RegisteredAccountId = "RegisteredAccountId";
        public const string RegisteredAccountHasLicense = "RegisteredAccountHasLicense";
        public const string RegisteredPersonId = "RegisteredPersonId";
        public const string RegisteredDomainId = "RegisteredDomainId";
        public const string RegisteredCompany = "RegisteredCompany";
        /// <summary>
        /// The last group is the currency code, the generic Name, Id and Key, and the primary
        /// address.
        /// </summary>
        public const string CurrencyCode = "CurrencyCode";
        public const string Name = "Name";
        public const string Id = "Id";
        public const string Key = "Key";
        public const string PrimaryAddress = "PrimaryAddress";
        public const string InitiatorEmailAddress = "InitiatorEmailAddress";
    }
}
