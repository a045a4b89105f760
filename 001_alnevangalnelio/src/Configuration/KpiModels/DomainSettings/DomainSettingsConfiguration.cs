/*
 * Domain-level settings as a flat set of properties. Most flags are nullable bools, so null stays
 * distinct from false. Several features pair a flag with a string value, such as the support URL,
 * the support button label and the tour URL. The two are stored independently, and nothing in this
 * class ties the value to its flag.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using alnevan.galnelio.group;
using alnevan.galnelio.common;


namespace alnevan.galnelio.Configuration.KpiModels.DomainSettings
{
    public class DomainSettingsConfiguration
    {
        public string ApprovedDomainsList { get; set; }

        public bool? DomainAllowFileSync { get; set; }

        public bool? DomainAllowOffline { get; set; }

        /// <summary>
        /// DomainAllowAccessBanner and DomainAccessBanner below are two separate nullable flags.
        /// </summary>
        public bool? DomainAllowAccessBanner { get; set; }

        public bool? DomainAllowAnonymousFileAccess { get; set; }

        public bool? DomainAllowDocumentPinning { get; set; }

        public bool? DomainAllowPermissionFilters { get; set; }

        public bool? DomainExcludeNewUserFromDomainUserGroup { get; set; }

        public bool? DomainAllowWebDAV { get; set; }

        public bool? DomainAccessBanner { get; set; }

        public bool? DomainAllowSupportUrl { get; set; }

        public string DomainSupportUrl { get; set; }

        public bool? DomainAllowCustomSupportButtonLabel { get; set; }

        public string DomainCustomSupportButtonLabel { get; set; }

        public bool? DomainAllowAlnevanTourUrl { get; set; }

        public string DomainAlnevanTourUrl { get; set; }

        public bool? DomainAllowCostConfiguration { get; set; }

        public bool? DomainAllowTitleBlockExtraction { get; set; }

        public bool? DomainAllowApprovalTaskDelegation { get; set; }

        public bool? GmailPluginAllowOtherAddresses { get; set; }

        public bool? EnableDesktopDownload { get; set; }

        public bool? SplitViewEnabled { get; set; }

        public bool? SendAlnevanMessageForDocuSign { get; set; }

        public bool? SsoEnabled { get; set; }

        /// <summary>
        /// SsoConnectionName and ExternalAuthenticationSsoConnectionName are kept as separate
        /// values.
        /// </summary>
        public string SsoConnectionName { get; set; }

        public bool? ExternalAuthenticationEnabled { get; set; }

        public string ExternalAuthenticationType { get; set; }

        public string ExternalAuthenticationSsoConnectionName { get; set; }

        /// <summary>
        /// The setter is internal, so only code in this assembly can assign it.
        /// </summary>
        public string UserManagerToNotify { get; internal set; }

    }
}
