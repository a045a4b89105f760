/*
 * Carries a domain's administrative settings as plain properties. These cover auto-approval and
 * approved domains, user manager notifications, password and time zone settings, the default font,
 * session expiry and the inactivity lock, feature toggles, global navigation links and the access
 * banner, inactive account removal, the Gmail plugin and split view. The class holds no logic; its
 * only behaviour is its defaults. Some defaults are set in the constructor and some in property
 * initializers, and the initializers run before the constructor body.
 */
using System.Collections.Generic;
using alnevan.galnelio.account;
using alnevan.galnelio.accessLevel;
using alnevan.galnelio.host;
using alnevan.galnelio.timezone;

namespace alnevan.galnelio.domain
{
    public class DomainSettingsData
    {
        /// <summary>
        /// The lists start empty rather than null, so callers can add to them directly. Anonymous
        /// file access defaults to on. Document pinning, cost configuration and approval task
        /// delegation are explicitly set to off.
        /// </summary>
        public DomainSettingsData()
        {
            ApprovedDomainsList = new List<string>();
            UserManagerIDsToNotifyList = new List<long>();
            UserManagerList = new List<DomainUser>();
            AllowAnonymousFileAccess = true;
            AllowDocumentPinning = false;
            AllowCostConfiguration = false;
            AllowApprovalTaskDelegation = false;
        }

        public bool AllowAutoApproval { get; set; }
        public List<string> ApprovedDomainsList { get; set; }

        public long DomainId { get; set; }
        public long ReminderInterval { get; set; }
        public List<long> UserManagerIDsToNotifyList { get; set; }
        public List<DomainUser> UserManagerList { get; set; }
        public PasswordSettingData PasswordSettings { get; set; }
        public TimeZone DomainTimeZone { get; set; }
        public string DomainDefaultFontName { get; set; }
        public string DomainDefaultFontSize { get; set; }

        #region Session Expire

        /// <summary>
        /// Session expiry has no defaults here: both switches start false and both minute counts
        /// start at 0.
        /// </summary>
        public bool AbsoluteExpireEnabled { get; set; }
        public int AbsoluteExpireMinutes { get; set; }

        public bool InactivityExpireEnabled { get; set; }
        public int InactivityExpireMinutes { get; set; }

        #endregion

        #region Inactivity Lock

        /// <summary>
        /// The inactivity lock starts enabled, with a timeout of DefaultInactivityLockMinutes,
        /// which is 15.
        /// </summary>
        public bool InactivityLockEnabled { get; set; } = true;
        public const int DefaultInactivityLockMinutes = 15;
        public int InactivityLockMinutes { get; set; } = DefaultInactivityLockMinutes;

        #endregion

        #region Апее toggles

        public bool AllowAnonymousFileAccess { get; set; }
        public bool AllowDocumentPinning { get; set; }
        public bool AllowAlnevanLinkGeneration { get; set; }
        public bool AllowOffline { get; set; } = true;
        public bool AllowFileSync { get; set; } = true;
        public AccessLevelDomainInfo DomainAccessLevelSettings { get; set; }

        public bool AllowPermissionFilters { get; set; }

        public bool AllowWebDAV { get; set; }

        #region Global Nav

        public bool AllowSupportUrl { get; set; }
        public string SupportUrl { get; set; }

        public bool AllowCustomSupportButtonLabel { get; set; }
        public string CustomSupportButtonLabel { get; set; }

        public bool AllowAccessBanner { get; set; }
        public string AccessBanner { get; set; }

        #endregion

        public bool AllowCostConfiguration { get; set; }
        public bool AllowTitleBlockExtraction { get; set; }
        public bool AllowApprovalTaskDelegation { get; set; }

        public bool IncludeVendorNumberInCompanySelect { get; set; }
        public bool AllowClientConfiguration { get; set; }
        public bool ExcludeNewUserFromDomainUserGroup { get; set; }

        #endregion

        public HostType HostType { get; set; }
        public bool SendAlnevanMessageForDocuSign { get; set; }
        public bool InactiveAccountRemovalAllowed { get; set; }
        public bool InactiveAccountRemovalEnabled { get; set; }
        /// <summary>
        /// The private constants declared below can be used here because constants need no
        /// instance. A new instance starts with removal disabled, but with 90 removal days and a
        /// 7-day warning already filled in and the warning enabled.
        /// </summary>
        public int InactiveAccountRemovalDays { get; set; } = DefaultInactiveAccountRemovalDays;
        public bool InactiveAccountWarningEnabled { get; set; } = true;
        public int InactiveAccountWarningDays { get; set; } = DefaultInactiveAccountWarningDays;


        private const int DefaultInactiveAccountRemovalDays = 90;
        private const int DefaultInactiveAccountWarningDays = 7;
        
        #region
        public bool EnableDesktopDownload { get; set; } = true;
        #endregion

        #region GmailPlugin
        public const int GmailPluginLoginLifespanMinutesDefault = 1440;
        /// <summary>
        /// Defaults to 1440 minutes, which is 24 hours. GmailPluginAllowOtherAddresses starts
        /// false.
        /// </summary>
        public int GmailPluginLoginLifespanMinutes { get; set; } = GmailPluginLoginLifespanMinutesDefault;
        public bool GmailPluginAllowOtherAddresses { get; set; }
        #endregion

        #region Split View
        public bool SplitViewEnabled { get; set; } = true;
        #endregion
    }
}
