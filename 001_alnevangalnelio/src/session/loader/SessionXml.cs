/*
 * Holds the XML element names that SessionLoader's reader and writer share, so changing a value
 * here changes both the XML produced and the XML accepted. The values are part of the exchanged
 * format, and each must stay equal to the element name used by the other side, whatever its
 * spelling.
 */
using System;

namespace alnevan.galnelio.session.loader
{
    /// <summary>
    /// These are const strings, so their values are copied into callers at compile time. Assemblies
    /// built against an older value keep that value until they are rebuilt.
    /// </summary>
    public class SessionXml
    {
        public const string DomainNotificationUri = "DomainNotificationUri";
        public const string CompanyDomains = "CompanyDomains";
        public const string PersonalDomain = "PersonalDomain";
        public const string ContactDomain = "ContactDomain";
        public const string CommunityDomain = "CommunityDomain";
        public const string CultureCode = "CultureCode";
        public const string FormattingCultureCode = "FormattingCultureCode";
        public const string DomainProfiles = "DomainProfiles";
        /// <summary>
        /// The name of the root element that CreateXml creates.
        /// </summary>
        public const string Session = "Session";
        //-------------
        public const string UserLabel = "UserLabel";
        /// <summary>
        /// SessionInfoLoader reads UserLabel, UserCommunityContactEntityId and
        /// DomainContactEntityId using matching string literals rather than these constants.
        /// </summary>
        public const string UserCommunityContactEntityKey = "UserCommunityContactEntityKey";
        public const string DomainContactEntityKey = "DomainContactEntityKey";
        public const string UserCommunityContactEntityId = "UserCommunityContactEntityId";
        public const string DomainContactEntityId = "DomainContactEntityId";
        //------------
        public const string Environment = "Environment";
        public const string SessionToken = "SessionToken";
        public const string DefaultDomainKey = "DefaultDomainKey";
        public const string DefaultDomainResourceUri = "DefaultDomainResourceUri";
        public const string DefaultDomainUri = "DefaultDomainUri";
        /// <summary>
        /// CreateXml writes these three personal domain names, and CreateFromXml does not look them
        /// up.
        /// </summary>
        public const string PersonalDomainKey = "PersonalDomainKey";
        public const string PersonalDomainResourceUri = "PersonalDomainResourceUri";
        public const string PersonalDomainUri = "PersonalDomainUri";
        public const string PasswordIsExpired = "PasswordIsExpired";
        public const string PlatformBuild = "PlatformBuild";
        public const string GatewayUri = "GatewayUri";
        public const string GatewayServiceUri = "GatewayServiceUri";
        /// <summary>
        /// The reader looks up this element and passes the whole time zone section to
        /// TimeZoneLoader.
        /// </summary>
        public const string TimeZoneId = "TimeZoneId";
        public const string ServiceVersion = "ServiceVersion";
        public const string InactivityLockMinutes = "InactivityLockMinutes";
        public const string InactivityExpireMinutes = "InactivityExpireMinutes";
        public const string AbsoluteExpireMinutes = "AbsoluteExpireMinutes";
        public const string AbsoluteLockMinutes = "AbsoluteLockMinutes";
        public const string Username = "Username";
        public const string MinimumRequiredVersion = "MinimumRequiredVersion";
        public const string DomainFontData = "DomainFontData";
        /// <summary>
        /// In the XML this is spelled AppRespository, while the Session property is
        /// AppRepositoryEnabled. Correcting the spelling here would change the element name that is
        /// both read and written.
        /// </summary>
        public const string AppRespositoryEnabled = "AppRespositoryEnabled";
        public const string ChatEnabled = "ChatEnabled";
        public const string FileSyncEnabled = "FileSyncEnabled";
        public const string OfflineEnabled = "OfflineEnabled";
        public const string Render3dEnabled = "Render3dEnabled";
        public const string PinPasswordEnabled = "PinPasswordEnabled";
        public const string StartupPartition = "StartupPartition";
        public const string InvitationsEnabled = "InvitationsEnabled";
        public const string UserAuthenticationPublicKey = "UserAuthenticationPublicKey";
        public const string HasPlatformLicense = "HasPlatformLicense";
        public const string SupportEnabled = "SupportEnabled";
        public const string EnvironmentSettings = "EnvironmentSettings";
        public const string PlatformBuildInfo = "PlatformBuildInfo";
        public const string AuthenticationDomainKey = "AuthenticationDomainKey";
        /// <summary>
        /// Read with GetEnum into SessionType; SessionInstance.Domain checks the result for
        /// UnassociatedUser.
        /// </summary>
        public const string Type = "Type";
        public const string IsIsolatedDomain = "IsIsolatedDomain";
    }
}
