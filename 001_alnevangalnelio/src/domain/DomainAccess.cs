/*
 * Exposes a domain's access and licensing flags, all held in the inherited Properties bag rather
 * than in fields. Each setting is a pair of same-named methods: the no-argument form reads a key,
 * and the one-argument form writes that key and returns this so calls can chain. Most boolean
 * readers supply false for a missing key; SplitViewEnabled defaults to true, and a few return
 * bool? with no default. The time zone is kept as an XML string through a shared TimeZoneLoader.
 * Two nested collections, document tasks and environment-copy infos, are created on first add and
 * rebuilt from existing properties in onPropertiesSet.
 */
using System;
using System.Collections.Generic;
using JetBrains.Annotations;
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.app.documenttask;
using alnevan.galnelio.authentication;
using alnevan.galnelio.collection;
using alnevan.galnelio.environmentcopy.access;
using alnevan.galnelio.property;
using alnevan.galnelio.timezone;
using alnevan.galnelio.timezone.loader;
using TimeZone = alnevan.galnelio.timezone.TimeZone;

namespace alnevan.galnelio.domain
{
    /// <summary>
    /// Provides the API to access domain access
    /// </summary>
    [PublicAPI]
    public class DomainAccess:Propertied
    {
        #region Names

        /// <summary>
        /// Key for the nested document-task collection, shared by DocumentTask and onPropertiesSet
        /// so writer and reader agree.
        /// </summary>
        private static class Names
        {
            public const string DocumentTasks = "DocumentTasks";
        }

        #endregion

        #region Member Variables

        /// <summary>
        /// Both stay null until an item is added or onPropertiesSet finds the nested collection in
        /// Properties.
        /// </summary>
        private DocumentTaskCollection _documentTasks;
        private PropertiedCollection<EnvironmentCopyAccessInfo> _environmentCopyAccessInfos;

        /// <summary>
        /// Static, so one loader serves every DomainAccess instance.
        /// </summary>
        private static TimeZoneLoader _timeZoneLoader = new TimeZoneLoader();

        #endregion

        #region Constructors

        public DomainAccess() : base("DomainAccess")
        {
        }

        /// <summary>
        /// Wraps an existing property collection; the typed collections are rebuilt by the
        /// onPropertiesSet override.
        /// </summary>
        public DomainAccess(PropertyCollection properties) : base(properties)
        {
        }

        #endregion

        #region Public API

        /// <summary>
        /// A missing key reads as false because of the explicit default, so .Value is taken on a
        /// filled nullable.
        /// </summary>
        public bool HasPlatformLicense()
        {
            return Properties.BoolOrDefault("HasPlatformLicense", false).Value;
        }

        public DomainAccess HasPlatformLicense(bool hasPlatformLicense)
        {
            Properties.Bool("HasPlatformLicense", hasPlatformLicense);
            return this;
        }

        /// <summary>
        /// The zone is stored as XML text, so each read parses it again and builds a fresh
        /// TimeZone. Edits to a returned object are not stored unless it is assigned back. Text
        /// that is not well-formed XML makes XElement.Parse throw.
        /// </summary>
        public TimeZone TimeZone
        {
            get
            {
                string timeZone = Properties.String("TimeZone");
                return timeZone != null
                           ? _timeZoneLoader.CreateFromXml(XElement.Parse(timeZone))
                           : null;
            }
            set
            {
                // Assigning null writes a null string under "TimeZone", so the getter then takes
                // its null branch.
                if (value == null)
                {
                    Properties.String("TimeZone", null);
                }
                else
                {
                    var timeZoneElement = _timeZoneLoader.CreateXml(value);
                    Properties.String("TimeZone", timeZoneElement.ToString());
                }
            }
        }

        public bool HasProvisionalLicenses()
        {
            return Properties.BoolOrDefault("HasProvisionalLicenses", false).Value;
        }

        public DomainAccess HasProvisionalLicenses(bool provisionalLicenseDaysRemaining)
        {
            Properties.Bool("HasProvisionalLicenses", provisionalLicenseDaysRemaining);
            return this;
        }

        public bool HasImportTransactionPerItem()
        {
            return Properties.BoolOrDefault("HasImportTransactionPerItem", false).Value;
        }

        public DomainAccess HasImportTransactionPerItem(bool isEnabledByDomain)
        {
            Properties.Bool("HasImportTransactionPerItem", isEnabledByDomain);
            return this;
        }

        /// <summary>
        /// A missing value reads as 0 days.
        /// </summary>
        public int ProvisionalLicenseDaysRemaining()
        {
            return Properties.IntOrDefault("ProvisionalLicenseDaysRemaining", 0).Value;
        }

        public DomainAccess ProvisionalLicenseDaysRemaining(int provisionalLicenseDaysRemaining)
        {
            Properties.Int("ProvisionalLicenseDaysRemaining", provisionalLicenseDaysRemaining);
            return this;
        }

        public string ProvisionalLicensePurchaseLink()
        {
            return Properties.String("ProvisionalLicensePurchaseLink");
        }

        public DomainAccess ProvisionalLicensePurchaseLink(string provisionalLicensePurchaseLink)
        {
            Properties.String("ProvisionalLicensePurchaseLink", provisionalLicensePurchaseLink);
            return this;
        }

        public bool HasAnyBasicFileManagerLicense()
        {
            return Properties.BoolOrDefault("HasAnyBasicFileManagerLicense", false).Value;
        }

        public DomainAccess HasAnyBasicFileManagerLicense(bool hasAnyBasicFileManagerLicense)
        {
            Properties.Bool("HasAnyBasicFileManagerLicense", hasAnyBasicFileManagerLicense);
            return this;
        }

        public bool HasAnyPlatformLicense()
        {
            return Properties.BoolOrDefault("HasAnyPlatformLicense", false).Value;
        }

        public DomainAccess HasAnyPlatformLicense(bool hasAnyPlatformLicense)
        {
            Properties.Bool("HasAnyPlatformLicense", hasAnyPlatformLicense);
            return this;
        }

        public bool HasBasicFileManagerLicense()
        {
            return Properties.BoolOrDefault("HasBasicFileManagerLicense", false).Value;
        }

        public DomainAccess HasBasicFileManagerLicense(bool hasBasicFileManagerLicense)
        {
            Properties.Bool("HasBasicFileManagerLicense", hasBasicFileManagerLicense);
            return this;
        }

        public bool PermissionFiltersEnabled()
        {
            return Properties.BoolOrDefault("PermissionFiltersEnabled", false).Value;
        }

        public DomainAccess PermissionFiltersEnabled(bool permissionFiltersEnabled)
        {
            Properties.Bool("PermissionFiltersEnabled", permissionFiltersEnabled);
            return this;
        }

        public bool FileSyncEnabled()
        {
            return Properties.BoolOrDefault("FileSyncEnabled", false).Value;
        }

        public DomainAccess FileSyncEnabled(bool fileSyncEnabled)
        {
            Properties.Bool("FileSyncEnabled", fileSyncEnabled);
            return this;
        }

        public bool OfflineEnabled()
        {
            return Properties.BoolOrDefault("OfflineEnabled", false).Value;
        }

        public DomainAccess OfflineEnabled(bool offlineEnabled)
        {
            Properties.Bool("OfflineEnabled", offlineEnabled);
            return this;
        }

        public bool WebDAVEnabled()
        {
            return Properties.BoolOrDefault("WebDAVEnabled", false).Value;
        }

        public DomainAccess WebDAVEnabled(bool webDAVEnabled)
        {
            Properties.Bool("WebDAVEnabled", webDAVEnabled);
            return this;
        }

        public bool SupportUrlEnabled()
        {
            return Properties.BoolOrDefault("SupportUrlEnabled", false).Value;
        }

        public DomainAccess SupportUrlEnabled(bool supportUrlEnabled)
        {
            Properties.Bool("SupportUrlEnabled", supportUrlEnabled);
            return this;
        }

        public string SupportUrl()
        {
            return Properties.String("SupportUrl");
        }

        public DomainAccess SupportUrl(string supportUrl)
        {
            Properties.String("SupportUrl", supportUrl);
            return this;
        }

        public bool CustomSupportButtonLabelEnabled()
        {
            return Properties.BoolOrDefault("CustomSupportButtonLabelEnabled", false).Value;
        }

        public DomainAccess CustomSupportButtonLabelEnabled(bool customSupportButtonLabelEnabled)
        {
            Properties.Bool("CustomSupportButtonLabelEnabled", customSupportButtonLabelEnabled);
            return this;
        }

        public string CustomSupportButtonLabel()
        {
            return Properties.String("CustomSupportButtonLabel");
        }

        public DomainAccess CustomSupportButtonLabel(string customSupportButtonLabel)
        {
            Properties.String("CustomSupportButtonLabel", customSupportButtonLabel);
            return this;
        }

        public bool IsDomainAdmin()
        {
            return Properties.BoolOrDefault("IsDomainAdmin", false).Value;
        }

        public DomainAccess IsDomainAdmin(bool isDomainAdmin)
        {
            Properties.Bool("IsDomainAdmin", isDomainAdmin);
            return this;
        }

        public bool AccessBannerEnabled()
        {
            return Properties.BoolOrDefault("AccessBannerEnabled", false).Value;
        }

        public DomainAccess AccessBannerEnabled(bool accessBannerEnabled)
        {
            Properties.Bool("AccessBannerEnabled", accessBannerEnabled);
            return this;
        }

        public string AccessBanner()
        {
            return Properties.String("AccessBanner");
        }

        public DomainAccess AccessBanner(string accessBanner)
        {
            Properties.String("AccessBanner", accessBanner);
            return this;
        }

        public string ExternalAuthenticationSsoUrl()
        {
            return Properties.String("ExternalAuthenticationSsoUrl");
        }

        public DomainAccess ExternalAuthenticationSsoUrl(string externalAuthenticationSsoUrl)
        {
            Properties.String("ExternalAuthenticationSsoUrl", externalAuthenticationSsoUrl);
            return this;
        }

        public string ExternalAuthenticationSsoName()
        {
            return Properties.String("ExternalAuthenticationSsoName");
        }

        public DomainAccess ExternalAuthenticationSsoName(string externalAuthenticationSsoName)
        {
            Properties.String("ExternalAuthenticationSsoName", externalAuthenticationSsoName);
            return this;
        }

        public ExternalAuthenticationType? ExternalAuthenticationType()
        {
            return Properties.EnumOrNull<ExternalAuthenticationType>("ExternalAuthenticationType");
        }

        public DomainAccess ExternalAuthenticationType(ExternalAuthenticationType? externalAuthenticationType)
        {
            Properties.Enum("ExternalAuthenticationType", externalAuthenticationType);
            return this;
        }

        public string Package()
        {
            return Properties.String("Package");
        }

        public DomainAccess Package(string package)
        {
            Properties.String("Package", package);
            return this;
        }

        /// <summary>
        /// Never returns null: before any task is added or loaded, it yields an empty sequence.
        /// </summary>
        public IEnumerable<DocumentTask> DocumentTasks()
        {
            return _documentTasks ?? OrderedHelper<DocumentTask>.Empty;
        }

        public DomainAccess DocumentTask(DocumentTask documentTask)
        {
            // On first use a nested collection named by Names.DocumentTasks is created inside
            // Properties, so added tasks are stored in the bag and found again by onPropertiesSet.
            if (_documentTasks == null)
            {
                _documentTasks = new DocumentTaskCollection(Properties.New(Names.DocumentTasks));
            }

            _documentTasks.Add(documentTask);
            return this;
        }

        public string HostDownloadUrl()
        {
            return Properties.String("HostDownloadUrl");
        }

        public DomainAccess HostDownloadUrl(string hostDownloadUrl)
        {
            Properties.String("HostDownloadUrl", hostDownloadUrl);
            return this;
        }

        /// <summary>
        /// Has no key of its own; it is derived from HostDownloadUrl. A null or empty URL gives
        /// false, and any other text gives true.
        /// </summary>
        public bool DesktopDownloadEnabled()
        {
            return !string.IsNullOrEmpty(HostDownloadUrl());
        }

        /// <summary>
        /// Passes no default and returns bool?, so an unset flag is not turned into false here and
        /// callers must handle the unset case.
        /// </summary>
        public bool? KStoreLinkEnabled()
        {
            return Properties.BoolOrDefault("KStoreLinkEnabled");
        }

        public DomainAccess KStoreLinkEnabled(bool kStoreLinkEnabled)
        {
            Properties.Bool("KStoreLinkEnabled", kStoreLinkEnabled);
            return this;
        }

        /// <summary>
        /// The only flag here that defaults to true. The null-coalescing true repeats that default
        /// for any null the call returns.
        /// </summary>
        public bool SplitViewEnabled()
        {
            return Properties.BoolOrDefault("SplitViewEnabled", true) ?? true;
        }

        public DomainAccess SplitViewEnabled(bool splitViewEnabled)
        {
            // The third argument true matches the getter's default of true.
            Properties.Bool("SplitViewEnabled", splitViewEnabled, true);
            return this;
        }

        public bool SendAlnevanMessageForDocuSignEnabled()
        {
            return Properties.BoolOrDefault("SendAlnevanMessageForDocuSignEnabled", false).Value;
        }

        public DomainAccess SendAlnevanMessageForDocuSignEnabled(bool sendAlnevanMessageForDocuSignEnabled)
        {
            Properties.Bool("SendAlnevanMessageForDocuSignEnabled", sendAlnevanMessageForDocuSignEnabled);
            return this;
        }


        /// <summary>
        /// Nullable on both sides, so null can be written as well as read back.
        /// </summary>
        public bool? CanAddPeople()
        {
            return Properties.BoolOrDefault("CanAddPeople");
        }

        public DomainAccess CanAddPeople(bool? canAddPeople)
        {
            Properties.Bool("CanAddPeople", canAddPeople);
            return this;
        }

        public bool? CanAddCompanies()
        {
            return Properties.BoolOrDefault("CanAddCompanies");
        }
        
        public DomainAccess CanAddCompanies(bool? canAddCompanies)
        {
            Properties.Bool("CanAddCompanies", canAddCompanies);
            return this;
        }

        /// <summary>
        /// Empty sequence until infos are added or loaded, never null.
        /// </summary>
        public IEnumerable<EnvironmentCopyAccessInfo> EnvironmentCopyAccessInfo()
        {
            return _environmentCopyAccessInfos ?? Enumerable.Empty<EnvironmentCopyAccessInfo>();
        }

        /// <summary>
        /// Creates the nested collection on first add under the literal
        /// "EnvironmentCopyAccessInfo". That key must match the one read in onPropertiesSet, or
        /// stored infos are not found on reload.
        /// </summary>
        public DomainAccess EnvironmentCopyAccessInfo(EnvironmentCopyAccessInfo info)
        {
            if (_environmentCopyAccessInfos == null)
            {
                _environmentCopyAccessInfos = new PropertiedCollection<EnvironmentCopyAccessInfo>(Properties.New("EnvironmentCopyAccessInfo"));
            }

            _environmentCopyAccessInfos.Add(info);
            return this;
        }

        /// <summary>
        /// Same lazy creation as the single-item overload, then AddRange appends every item of
        /// infos.
        /// </summary>
        public DomainAccess EnvironmentCopyAccessInfo(IEnumerable<EnvironmentCopyAccessInfo> infos)
        {
            if (_environmentCopyAccessInfos == null)
            {
                _environmentCopyAccessInfos = new PropertiedCollection<EnvironmentCopyAccessInfo>(Properties.New("EnvironmentCopyAccessInfo"));
            }

            _environmentCopyAccessInfos.AddRange(infos);
            return this;
        }

        /// <summary>
        /// Uses GetValueOrDefault instead of .Value, so a null result gives false rather than an
        /// exception.
        /// </summary>
        public bool IsIsolatedDomain()
        {
            return Properties.BoolOrDefault("IsIsolatedDomain", false).GetValueOrDefault();
        }

        public DomainAccess IsIsolatedDomain(bool isIsolatedDomain)
        {
            Properties.Bool("IsIsolatedDomain", isIsolatedDomain);
            return this;
        }

        public bool DrawingsFolderNavItemVisisble()
        {
            return Properties.BoolOrDefault("DrawingsFolderNavItemVisisble", false).Value;
        }

        public DomainAccess DrawingsFolderNavItemVisisble(bool visible)
        {
            Properties.Bool("DrawingsFolderNavItemVisisble", visible);
            return this;
        }

        /// <summary>
        /// Marked Obsolete, so callers get a compiler warning; it still reads and writes its key
        /// like the other flags.
        /// </summary>
        [Obsolete]
        public bool DataTableEnabledByDefault()
        {
            return Properties.BoolOrDefault("DataTableEnabledByDefault", false).Value;
        }

        [Obsolete]
        public DomainAccess DataTableEnabledByDefault(bool enabled)
        {
            Properties.Bool("DataTableEnabledByDefault", enabled);
            return this;
        }

        /// <summary>
        /// Names are kept as one string; this class does not split or check them.
        /// </summary>
        public string EnableDataTableByName()
        {
            return Properties.String("EnableDataTableByName");
        }

        public DomainAccess EnableDataTableByName(string names)
        {
            Properties.String("EnableDataTableByName", names);
            return this;
        }

        /// <summary>
        /// Rebuilds typed wrappers over the nested collections present in Properties. When one is
        /// absent, its field keeps its current value and is not reset to null.
        /// </summary>
        protected override void onPropertiesSet()
        {
            var documentTasks = Properties.Properties(Names.DocumentTasks);
            if (documentTasks != null)
            {
                _documentTasks = new DocumentTaskCollection(documentTasks);
            }

            PropertyCollection environmentCopyAccessInfo = Properties.Properties("EnvironmentCopyAccessInfo");
            if (environmentCopyAccessInfo != null)
            {
                _environmentCopyAccessInfos = new PropertiedCollection<EnvironmentCopyAccessInfo>(environmentCopyAccessInfo);
            }
        }
        #endregion
    }
}
