/*
 * Collects the string names used for domain data in XML: app names, domain setting keys, session
 * timeouts, notification options, user manager fields and typed value elements. Most values equal
 * their constant's name, but the three app names and the Notify constants do not, so a lookup by
 * text must use the value. Because these are C# constants, their values are compiled into calling
 * code, and changing one requires those callers to be rebuilt.
 */
namespace alnevan.galnelio.domain.loader
{
    /// <summary>
    /// Holds the XML element names related to domain data.
    /// </summary>
    public static class DomainDataXml
    {
        /// <summary>
        /// These three values carry an alnevan_ prefix, and the admin value ends in UserManagement
        /// rather than AdminUser, so searching for the constant's name as text will not find the
        /// stored string.
        /// </summary>
        public const string AdminUserAppName = "alnevan_UserManagement";
        public const string DomainSettingsAppName = "alnevan_DomainSettings";
        public const string DomainTimeZoneAppName = "alnevan_DomainTimeZone";
        public const string DomainTimeZoneSettings = "DomainTimeZoneSettings";
        public const string DomainDefaultFontName = "DomainDefaultFontName";
        public const string DomainDefaultFontSize = "DomainDefaultFontSize";
        public const string DomainAllowAnonymousFileAccess = "DomainAllowAnonymousFileAccess";
        public const string DomainAccessLevelSettings = "DomainAccessLevelSettings";
        public const string DomainAllowDocumentPinning = "DomainAllowDocumentPinning";
        public const string DomainAllowAlnevanLinksGeneration = "DomainAllowAlnevanLinksGeneration";
        public const string DomainAllowPermissionFilters = "DomainAllowPermissionFilters";
        public const string DomainAllowFileSync = "DomainAllowFileSync";
        public const string DomainAllowOffline = "DomainAllowOffline";
        public const string DomainExcludeNewUserFromDomainUserGroup = "DomainExcludeNewUserFromDomainUserGroup";
        public const string DomainAllowWebDAV = "DomainAllowWebDAV";
        /// <summary>
        /// The support URL, the support button label and the access banner each come as an Allow
        /// key followed by a separate key for the value itself, so changing one does not change its
        /// partner.
        /// </summary>
        public const string DomainAllowSupportUrl = "DomainAllowSupportUrl";
        public const string DomainSupportUrl = "DomainSupportUrl";
        public const string DomainAllowCustomSupportButtonLabel = "DomainAllowCustomSupportButtonLabel";
        public const string DomainCustomSupportButtonLabel = "DomainCustomSupportButtonLabel";
        public const string DomainAllowAccessBanner = "DomainAllowAccessBanner";
        public const string DomainAccessBanner = "DomainAccessBanner";
        public const string DomainIncludeVendorNumberInCompanySelect = "DomainIncludeVendorNumberInCompanySelect";
        public const string DomainAllowClientConfiguration = "DomainAllowClientConfiguration";
        public const string DomainAllowCostConfiguration = "DomainAllowCostConfiguration";
        public const string DomainAllowTitleBlockExtraction = "DomainAllowTitleBlockExtraction";
        public const string DomainAllowApprovalTaskDelegation = "DomainAllowApprovalTaskDelegation";
        /// <summary>
        /// From here the constants stop being Domain-prefixed setting keys and include general
        /// element names such as AppName, DataItem, DataType, Key and Name.
        /// </summary>
        public const string AllowAutoApproval = "AllowAutoApproval";
        public const string AppName = "AppName";
        public const string ApprovedDomainsList = "ApprovedDomainsList";
        public const string DataItem = "DataItem";
        public const string DataType = "DataType";
        public const string DomainData = "DomainData";
        public const string DomainDatas = "DomainDatas";
        public const string DomainSubscriptionPreference = "DomainSubscriptionPreference";
        public const string DomainUserPreference = "DomainUserPreference";
        /// <summary>
        /// Inactivity lock, absolute expiry and inactivity expiry each have an Enabled key and a
        /// Minutes key, so each timeout is read from two entries.
        /// </summary>
        public const string DomainInactivityLockEnabled = "DomainInactivityLockEnabled";
        public const string DomainInactivityLockMinutes = "DomainInactivityLockMinutes";
        public const string DomainAbsoluteExpireEnabled = "DomainAbsoluteExpireEnabled";
        public const string DomainAbsoluteExpireMinutes = "DomainAbsoluteExpireMinutes";
        public const string DomainInactivityExpireEnabled = "DomainInactivityExpireEnabled";
        public const string DomainInactivityExpireMinutes = "DomainInactivityExpireMinutes";
        public const string Key = "Key";
        public const string Name = "Name";
        /// <summary>
        /// The Notify values use underscores (for example, NotifySMDaysBefore holds
        /// Notify_SM_DaysBefore), so the element names written and read differ from the
        /// identifiers.
        /// </summary>
        public const string NotifyLH = "Notify_LH";
        public const string NotifyLHDaysBefore = "Notify_LH_DaysBefore";
        public const string NotifySM = "Notify_SM";
        public const string NotifySMAllLicenseUsed = "Notify_SM_AllLicenseUsed";
        public const string NotifySMDaysBefore = "Notify_SM_DaysBefore";
        public const string NotifySMLicenseAutoRenewed = "Notify_SM_LicenseAutoRenewed";
        public const string NotifySMLicenseExpired = "Notify_SM_LicenseExpired";
        public const string NotifySMLicenseQty = "Notify_SM_LicenseQty";
        public const string NotifySMLicenseQtyLessThan = "Notify_SM_LicenseQtyLessThan";
        public const string ReminderInterval = "ReminderInterval";
        /// <summary>
        /// The UserManager names cover a single manager, that manager's first name, last name and
        /// id, the plural collection, and the manager to notify.
        /// </summary>
        public const string UserManager = "UserManager";
        public const string UserManagerFirstName = "UserManagerFirstName";
        public const string UserManagerId = "UserManagerId";
        public const string UserManagerLastName = "UserManagerLastName";
        public const string UserManagers = "UserManagers";
        public const string UserManagerToNotify = "UserManagerToNotify";
        public const string PasswordSettings = "PasswordSettings";
        /// <summary>
        /// Holds one value element name per type: Boolean, int, string and XML.
        /// </summary>
        public const string ValueBoolean = "ValueBoolean";
        public const string ValueInt = "ValueInt";
        public const string ValueString = "ValueString";
        public const string ValueXml = "ValueXml";
        /// <summary>
        /// The Gmail plugin keys are a flag for other addresses and a login lifespan given in
        /// minutes.
        /// </summary>
        public const string GmailPluginAllowOtherAddresses = "GmailPluginAllowOtherAddresses";
        public const string GmailPluginLoginLifespanMinutes = "GmailPluginLoginLifespanMinutes";
        public const string EnableDesktopDownload = "EnableDesktopDownload";
        public const string HostType = "HostType";
        public const string SplitViewEnabled = "SplitViewEnabled";
        public const string SendAlnevanMessageForDocuSign = "SendAlnevanMessageForDocuSign";
        /// <summary>
        /// Inactive account removal has Allowed, Enabled and Days keys, while the warning has only
        /// Enabled and Days.
        /// </summary>
        public const string InactiveAccountRemovalAllowed = "InactiveAccountRemovalAllowed";
        public const string InactiveAccountRemovalEnabled = "InactiveAccountRemovalEnabled";
        public const string InactiveAccountRemovalDays = "InactiveAccountRemovalDays";
        public const string InactiveAccountWarningEnabled = "InactiveAccountWarningEnabled";
        public const string InactiveAccountWarningDays = "InactiveAccountWarningDays";
    }
}
