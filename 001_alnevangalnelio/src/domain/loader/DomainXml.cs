/*
 * Holds the XML element names for a domain: key, label, URIs, type, creation time, cluster, code,
 * feature flags, time zone, entitlements and license state. Each value equals its constant's name
 * except HasProvisionalLicenses.
 */
namespace alnevan.galnelio.domain.loader
{
    /// <summary>
    /// Holds the XML element names related to a domain.
    /// </summary>
    public static class DomainXml
    {
        public const string Domain = "Domain";
        public const string Domains = "Domains";
        public const string IsPersonalDomain = "IsPersonalDomain";
        public const string Key = "Key";
        public const string Label = "Label";
        public const string ResourceUri = "ResourceUri";
        public const string Type = "Type";
        public const string Uri = "Uri";
        public const string ServiceUri = "ServiceUri";
        public const string CreatedDateTime = "CreatedDateTime";
        public const string Cluster = "Cluster";
        public const string Code = "Code";
        public const string EnableHostServiceLog = "EnableHostServiceLog";
        public const string ExternalAuthenticationType = "ExternalAuthenticationType";
        public const string DevGroup = "DevGroup";
        public const string AnalyticsEnabled = "AnalyticsEnabled";
        public const string TimeZone = "TimeZone";
        public const string HasPlatformLicense = "HasPlatformLicense";
        public const string Entitlements = "Entitlements";
        /// <summary>
        /// The value here is HasProvisionLicenses, not the constant's name, so XML written or read
        /// through this constant uses that shorter string.
        /// </summary>
        public const string HasProvisionalLicenses = "HasProvisionLicenses";
        public const string ProvisionalLicenseDaysRemaining = "ProvisionalLicenseDaysRemaining";
        public const string ProvisionalLicensePurchaseLink = "ProvisionalLicensePurchaseLink";
        /// <summary>
        /// These three license flags sit beside HasPlatformLicense above as separate elements: any
        /// basic file manager license, any platform license, and the domain's own basic file
        /// manager license.
        /// </summary>
        public const string HasAnyBasicFileManagerLicense = "HasAnyBasicFileManagerLicense";
        public const string HasAnyPlatformLicense = "HasAnyPlatformLicense";
        public const string HasBasicFileManagerLicense = "HasBasicFileManagerLicense";
        public const string Package = "Package";
        public const string PermissionFiltersEnabled = "PermissionFiltersEnabled";
        public const string FileSyncEnabled = "FileSyncEnabled";
        public const string OfflineEnabled = "OfflineEnabled";
        public const string WebDAVEnabled = "WebDAVEnabled";
        /// <summary>
        /// AccessBannerEnabled and AccessBanner are separate elements: the first is a flag, and the
        /// second holds the banner itself.
        /// </summary>
        public const string AccessBannerEnabled = "AccessBannerEnabled";
        public const string AccessBanner = "AccessBanner";
    }
}
