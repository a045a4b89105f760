/*
 * Models one app definition as a ResourceContainer: its descriptive settings, its version and
 * revision data, and the collections of services, roles, groups, operations, features, imports,
 * triggers and other parts that make it up. The default constructor creates a core set of empty
 * members. The copy constructor builds an App from an existing one, constructing a fresh object
 * for each reference member it handles. Prepare later fills in any container that is still null,
 * and Lock passes a lock call down to each sub-object that exists. The nested XName class gathers
 * the element-name constants, most of them taken from AppXml.
 */
using alnevan.galnelio.appresource;
using alnevan.galnelio.appservice;
using alnevan.galnelio.loader;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using alnevan.galnelio.sorting;
using alnevan.galnelio.feature;
using alnevan.galnelio.import.appImport;
using alnevan.galnelio.triggers;
using alnevan.galnelio.sharefilters;
using alnevan.galnelio.configuration;
using alnevan.galnelio.attributegroup;
using alnevan.galnelio.hub.definition;
using alnevan.galnelio.app.deployment;
using alnevan.galnelio.app.setting;
using alnevan.galnelio.app.media;
using alnevan.galnelio.app.snapshot;
using alnevan.galnelio.package;
using alnevan.galnelio.app.calculation;
using alnevan.galnelio.app.package;
using alnevan.galnelio.app.documenttask;
using alnevan.galnelio.app.parts;
using alnevan.galnelio.app.supplement;
using alnevan.galnelio.property;
using alnevan.galnelio.app.launch;
using alnevan.galnelio.license;
using alnevan.galnelio.hub.definition.feed;
using alnevan.galnelio.resourcebuilder.attribute;
using alnevan.galnelio.app.dynamic;
using alnevan.galnelio.script;
using HubDef = alnevan.galnelio.hub.definition.HubDef;
using HubDefCollection = alnevan.galnelio.hub.definition.HubDefCollection;

namespace alnevan.galnelio.app
{
    /// <summary>
    /// The Loader attribute names AppLoader as the loader type for this class; Bindable(true) from
    /// System.ComponentModel marks the class for data binding.
    /// </summary>
    [Loader(typeof(loader.AppLoader))]
    [Bindable(true)]
    public class App : ResourceContainer
    {
        PartsReferenceCollection _partsReferences;
        PartDefinitions  _partDefinitions;
        bool _requiresAppParts = false;

        /// <summary>
        /// Backing field of DefinitionSource; the property and the field carry different names but
        /// hold the same value.
        /// </summary>
        string _definitionChecksum;
        AppPublishing _appPublishing;

        AppScope _appScope;
     
        string _cultureCode;
        string _description;
        string _extends;
        string _extensionOrder;

        LicenseRequirement _licenseRequirements;
        ScriptSettings _platformScript;
        bool _isConfigurable;
        bool _isLabelConfigurable;
        bool _suppressAtDomainRoot;
        bool _isShareable;
        string _label;
        string _familyName;
        string _permissionApp;
        AppPermissionMode _permissionMode;
        string _ref;
        long _version;
        string _versionLabel;

        /// <summary>
        /// Both constructors make these AppResourceCollection members non-null, so code can iterate
        /// them without null checks.
        /// </summary>
        AppResourceCollection<AppService> _appServices;
        AppResourceCollection<AppHostType> _appHostTypes;
        AppResourceCollection<AppRole> _roles;
        AppResourceCollection<alnevan.galnelio.group.Group> _groups;
        AppResourceCollection<AppOperation> _operations;
        List<ScriptImport> _scriptImports;

        FeatureCollection _features;
        ImportCollection _imports;
        TriggerCollection _triggers;
        ShareFilterCollection _shareFilters;
        CredentialConfigurationCollection _credentialConfigurations;
        AttributeGroupCollection _attributeGroups;
        HubDefCollection _hubDefs;
        SupplementCollection _supplements;


        /// <summary>
        /// Creates empty, non-null publishing, licence requirements, host types, services, groups,
        /// operations, roles, script imports, features, imports, triggers, share filters,
        /// credential configurations, attribute groups, share installs and launch. DefaultSorts,
        /// Settings, Media, Snapshot, Calculators, DocumentTasks, Recurrences, PackageInstalls,
        /// HubDefs, Feeds and Dynamic are left null here, and Prepare creates them when still
        /// missing.
        /// </summary>
        public App() : base()
        {
            AppPublishing = new AppPublishing();
            LicenseRequirements = new LicenseRequirement();

            AppHostTypes = new AppResourceCollection<AppHostType>();

            AppServices = new AppResourceCollection<AppService>();
            Groups = new AppResourceCollection<alnevan.galnelio.group.Group>();
            Operations = new AppResourceCollection<AppOperation>();
            Roles = new AppResourceCollection<AppRole>();

            ScriptImports = new List<ScriptImport>();

            // Each property-collection member gets a string argument such as "App.Features"; the
            // copy constructor passes the same strings when the matching source member is null.
            Features = new FeatureCollection("App.Features");
            Imports = new ImportCollection("App.Imports");
            Triggers = new TriggerCollection("App.Triggers");
            ShareFilters = new ShareFilterCollection("App.ShareFilters");
            CredentialConfigurations = new CredentialConfigurationCollection("App.CredentialConfigurations");
            AttributeGroups = new AttributeGroupCollection("App.AttributeGroups");
            ShareInstalls = new ShareInstallCollection("App.ShareInstalls");
            Launch = new Launch();
        }

        /// <summary>
        /// Builds a copy of app. Reference members are rebuilt through their own copy constructors
        /// or from a Clone of their property collections, and plain values are assigned. copyKeys
        /// goes to the base constructor and to the Group and AppService copies, but not to the
        /// AppHostType, AppOperation or AppRole copies. A null source member mostly becomes an
        /// empty one, though a few stay unassigned and rely on Prepare.
        /// </summary>
        public App(App app, bool copyKeys) : base(app, copyKeys)
        {
            // AppPublishing is never null after this block: it starts empty and is replaced by a
            // copy when the source has one.
            AppPublishing = new AppPublishing();
            if (app.AppPublishing != null)
            {
                AppPublishing = new AppPublishing(app.AppPublishing);
            }

            // For each resource collection, a null source yields an empty collection and a
            // non-null one gets a new AppHostType, Group, AppOperation, AppRole or AppService per
            // entry.
            if (app.AppHostTypes != null)
            {
                AppHostTypes = new AppResourceCollection<AppHostType>(app.AppHostTypes);
                foreach (var h in app.AppHostTypes)
                {
                    AppHostTypes.Add(new AppHostType(h));
                }
            }
            else
            {
                AppHostTypes = new AppResourceCollection<AppHostType>();
            }             
            if (app.Groups != null)
            {
                Groups = new AppResourceCollection<alnevan.galnelio.group.Group>(app.Groups);
                foreach (var svc in app.Groups)
                {
                    Groups.Add(new alnevan.galnelio.group.Group(svc, copyKeys));
                }
            }
            else
            {
                Groups = new AppResourceCollection<alnevan.galnelio.group.Group>();
            }             
            if (app.Operations != null)
            {
                Operations = new AppResourceCollection<AppOperation>(app.Operations);
                foreach (var svc in app.Operations)
                {
                    Operations.Add(new AppOperation(svc));
                }
            }
            else
            {
                Operations = new AppResourceCollection<AppOperation>();
            }
            if (app.Roles != null)
            {
                Roles = new AppResourceCollection<AppRole>(app.Roles);
                foreach (var r in app.Roles)
                {
                    Roles.Add(new AppRole(r));
                }
            }
            else
            {
                Roles = new AppResourceCollection<AppRole>();
            }

            // ScriptImports is always a new list; each ScriptImport is copied on its own, and a
            // null source gives an empty list.
            ScriptImports = new List<ScriptImport>();
            if (app.ScriptImports != null)
            {
                foreach (var si in app.ScriptImports)
                {
                    ScriptImports.Add(new ScriptImport(si));
                }
            }

            if (app.AppServices != null)
            {
                AppServices = new AppResourceCollection<AppService>(app.AppServices);
                foreach (var svc in app.AppServices)
                {
                    AppServices.Add(new AppService(svc, copyKeys));
                }
            }
            else
            {
                AppServices = new AppResourceCollection<AppService>();
            }             

            // Strings, flags and numbers are assigned directly; AppScope and DataScope are
            // assigned as they are rather than constructed anew. Name and IsProtected are not
            // declared in this class and are inherited.
            AppScope = app.AppScope;
            DataScope = app.DataScope;
            CultureCode = app.CultureCode;
            Description = app.Description;
            Extends = app.Extends;
            ExtensionOrder = app.ExtensionOrder;
            SuppressAtDomainRoot = app.SuppressAtDomainRoot;
            IsConfigurable = app.IsConfigurable;
            IsLabelConfigurable = app.IsLabelConfigurable;
            IsShareable = app.IsShareable;
            IsProtected = app.IsProtected;
            Label = app.Label;
            Name = app.Name;
            FamilyName = app.FamilyName;
            PermissionApp = app.PermissionApp;
            PermissionMode = app.PermissionMode;
            Ref = app.Ref;
            Version = app.Version;
            VersionLabel = app.VersionLabel;

            DefinitionSource = app.DefinitionSource;
            RevisionId = app.RevisionId;
            Revisions = app.Revisions;
            ProductionDeployOnOrAfter = app.ProductionDeployOnOrAfter;

            // After this block LicenseRequirements is never null, since a null source gives an
            // empty LicenseRequirement.
            if (app.LicenseRequirements != null)
            {
                LicenseRequirements = new LicenseRequirement(app.LicenseRequirements);
            }
            else
            {
                LicenseRequirements = new LicenseRequirement();
            }

            if (app.LicenseRequirements != null)
            {
                LicenseRequirements = new LicenseRequirement(app.LicenseRequirements);
            }
            // PlatformScript, DefaultSorts, Settings, Calculators, DocumentTasks, Recurrences,
            // Media and Snapshot are copied only when present and otherwise stay null. Prepare
            // creates all of them except PlatformScript.
            if (app.PlatformScript != null)
            {
                PlatformScript = new ScriptSettings(app.PlatformScript);
            }
            if (app.DefaultSorts != null)
            {
                DefaultSorts = new DefaultSortCollection(app.DefaultSorts.Properties.Clone());
            }
            // Features, Imports, ShareFilters, CredentialConfigurations and Triggers are rebuilt
            // from a Clone of the source's property collection, so later edits to the copy's
            // collection change its own properties.
            if (app.Features != null)
            {
                Features = new FeatureCollection(app.Features.Properties.Clone());
            }
            else
            {
                Features = new FeatureCollection("App.Features");
            }

            if (app.Imports != null)
            {
                Imports = new ImportCollection(app.Imports.Properties.Clone());
            }
            else
            {
                Imports = new ImportCollection("App.Imports");
            }

            if (app.ShareFilters != null)
            {
                ShareFilters = new ShareFilterCollection(app.ShareFilters.Properties.Clone());
            }
            else
            {
                ShareFilters = new ShareFilterCollection("App.ShareFilters");
            }

            if (app.CredentialConfigurations != null)
            {
                CredentialConfigurations = new CredentialConfigurationCollection(app.CredentialConfigurations.Properties.Clone());
            }
            else
            {
                CredentialConfigurations = new CredentialConfigurationCollection("App.CredentialConfigurations");
            }

            if (app.Triggers != null)
            {
                Triggers = new TriggerCollection(app.Triggers.Properties.Clone());
            }
            else
            {
                Triggers = new TriggerCollection("App.Triggers");
            }

            // HubDefs is copied only when the source has at least one entry, each HubDef rebuilt
            // from cloned properties. A null or empty source leaves HubDefs unassigned here, and
            // Prepare then creates an empty "App.HubDefs" collection.
            if (app.HubDefs != null && app.HubDefs.Count() > 0)
            {
                HubDefs = new HubDefCollection("App.HubDefs");
                foreach (HubDef hd in app.HubDefs)
                {
                    HubDef hubDef = new HubDef(hd.Properties.Clone());
                    HubDefs.Add(hubDef);
                }
            }
            // AttributeGroups follows the same at-least-one rule; a null or empty source leaves it
            // unassigned here.
            if (app.AttributeGroups != null && app.AttributeGroups.Count() > 0)
            {
                AttributeGroups = new AttributeGroupCollection("App.AttributeGroups");
                foreach (AttributeGroup ag in app.AttributeGroups)
                {
                    AttributeGroup attributeGroup = new AttributeGroup(ag.Properties.Clone());
                    AttributeGroups.Add(attributeGroup);
                }
            }

            // Deployments always ends non-null: a source with 0 deployments and a null source both
            // lead to a fresh empty "App.Deployments" collection, and only a non-empty source is
            // cloned.
            if (app.Deployments != null && app.Deployments.Count() > 0)
            {
                Deployments = new AppDeploymentCollection(app.Deployments.Properties.Clone());
            }
            else
            {
                Deployments = new AppDeploymentCollection("App.Deployments");
            }

            // Launch is never null after this block, because a null source gives a new empty
            // Launch.
            if (app.Launch != null)
            {
                Launch = new Launch(app.Launch.Properties.Clone());
            }
            else
            {
                Launch = new Launch();
            }

            if (app.Settings != null)
            {
                Settings = new global::alnevan.galnelio.app.setting.AppSettingCollection(app.Settings.Properties.Clone());
            }
            if (app.Calculators != null)
            {
                Calculators = new CalculatorCollection(app.Calculators.Properties.Clone());
            }
            if (app.DocumentTasks != null)
            {
                DocumentTasks = new DocumentTaskCollection(app.DocumentTasks.Properties.Clone());
            }

            if (app.Recurrences != null)
            {
                Recurrences = new global::alnevan.galnelio.App.recurrence.RecurrenceCollection(app.Recurrences.Properties.Clone());
            }

            // PartsReferences and PartDefinitions are rebuilt by writing the source properties out
            // with CreateXml and parsing that into a new PropertyCollection, not by calling Clone.
            // PartsReferences is copied only when it has entries, PartDefinitions whenever it is
            // not null.
            if (app.PartsReferences != null && app.PartsReferences.Count() > 0)
            {
                PropertyCollection pp = new PropertyCollection(app.PartsReferences.Properties.CreateXml());
                PartsReferences= new PartsReferenceCollection(pp);
            }

            if (app.PartDefinitions != null)
            {
                PropertyCollection pp = new PropertyCollection(app.PartDefinitions.Properties.CreateXml());
                PartDefinitions = new PartDefinitions(pp);
            }

            RequiresAppParts = app.RequiresAppParts;

            if (app.Media != null)
            {
                Media = new Media(app.Media.Properties.Clone());
            }

            // Unlike most collections above, a null Feeds stays null here; Prepare's createFeeds
            // supplies one later.
            Feeds = app.Feeds != null ? new FeedDefCollection(app.Feeds.Properties.Clone()) : null;

            if (app.Snapshot != null)
            {
                Snapshot = new Snapshot(app.Snapshot.Properties.Clone());
            }

            // ShareInstalls is copied only when the source has entries, one cloned ShareInstall
            // per entry. A null or empty source leaves it unassigned here, and Prepare creates one
            // if it is still null.
            if (app.ShareInstalls != null && app.ShareInstalls.Count() > 0)
            {
                ShareInstalls = new ShareInstallCollection("App.ShareInstalls");
                foreach (ShareInstall si in app.ShareInstalls)
                {
                    ShareInstall shareInstall = new ShareInstall(si.Properties.Clone());
                    ShareInstalls.Add(shareInstall);
                }
            }

            // PackageInstalls is copied whenever the source is non-null, even when it is empty,
            // each entry rebuilt from cloned properties.
            if (app.PackageInstalls != null)
            {
                PackageInstalls = new global::alnevan.galnelio.app.package.PackageInstallCollection("App.PackageInstalls");
                foreach (PackageInstall pa in app.PackageInstalls)
                {
                    PackageInstalls.Add(new PackageInstall(pa.Properties.Clone()));
                }
            }

            if (app.Dynamic != null)
            {
                // The source's property collection is cloned, so the copy does not share it with
                // the source.
                Dynamic = new alnevan.galnelio.app.dynamic.Dynamic(app.Dynamic.Properties.Clone());
            }
            else
            {
                // A null source still yields an empty Dynamic, so the copy always has one.
                Dynamic = new alnevan.galnelio.app.dynamic.Dynamic();
            }
        }
        /// <summary>
        /// ReadOnly(true) and Bindable(true) are designer and binding metadata from
        /// System.ComponentModel; the public setter still accepts assignments from code.
        /// </summary>
        [Bindable(true)]
        [ReadOnly(true)]
        public DefaultSortCollection DefaultSorts { get; set; }

        public AppSettingCollection Settings { get; set; }

        public Media Media { get; set; }

        public Snapshot Snapshot { get; set; }

        [Bindable(true)]
        [ReadOnly(true)]
        public ShareInstallCollection ShareInstalls { get; set; }

        [Bindable(true)]
        [ReadOnly(true)]
        public PackageInstallCollection PackageInstalls { get; set; }

        [Bindable(true)]
        [ReadOnly(true)]
        public CalculatorCollection Calculators { get; set; }
        public DocumentTaskCollection DocumentTasks { get; set; }

        [Bindable(true)]
        [ReadOnly(true)]
        public global::alnevan.galnelio.App.recurrence.RecurrenceCollection Recurrences { get; set; }

        /// <summary>
        /// PartsReferences and PartDefinitions are not created by either constructor's defaults or
        /// by Prepare, so they can be null. RequiresAppParts defaults to false through its field.
        /// </summary>
        public PartsReferenceCollection PartsReferences { get => _partsReferences; set => _partsReferences = value; }
        public PartDefinitions PartDefinitions { get => _partDefinitions; set => _partDefinitions = value; }
        public bool RequiresAppParts { get => _requiresAppParts; set => _requiresAppParts = value; }

        /// <summary>
        /// Bindable(false) keeps DefinitionSource out of data binding; the value is stored in
        /// _definitionChecksum.
        /// </summary>
        [Bindable(false)]
        public string DefinitionSource { get => _definitionChecksum; set => _definitionChecksum = value; }

        [Bindable(true)]
        public AppPublishing AppPublishing { get => _appPublishing; set => _appPublishing = value; }

        [Bindable(true)]
        public AppScope AppScope { get => _appScope; set => _appScope = value; }

        public DataScope DataScope { get; set; }

        public string CultureCode { get => _cultureCode; set => _cultureCode = value; }

        [Bindable(true)]
        [LabelEditor]
        public string Description { get => _description; set => _description = value; }

        [Bindable(true)]
        [AppNameEditor(false)]
        public string Extends { get => _extends; set => _extends = value; }

        [Bindable(true)]
        public string ExtensionOrder { get => _extensionOrder; set => _extensionOrder = value; }

        /// <summary>
        /// True only when Extends has text. For example, Extends of null or "" gives false, and any
        /// non-empty name gives true.
        /// </summary>
        [Bindable(false)]
        public bool IsExtension {
            get { 
                return (!string.IsNullOrEmpty(Extends));
            } 
        }
        
        [Bindable(true)]
        public LicenseRequirement LicenseRequirements { get => _licenseRequirements; set => _licenseRequirements = value; }

        public ScriptSettings PlatformScript { get => _platformScript; set => _platformScript = value; }

        [Bindable(true)]
        public bool IsConfigurable { get => _isConfigurable; set => _isConfigurable = value; }

        [Bindable(true)]
        public bool IsLabelConfigurable { get => _isLabelConfigurable; set => _isLabelConfigurable = value; }

        [Bindable(true)]
        public bool SuppressAtDomainRoot { get => _suppressAtDomainRoot; set => _suppressAtDomainRoot = value; }

        [Bindable(true)]
        public bool IsShareable { get => _isShareable; set => _isShareable = value; }

        [Bindable(true)]
        public string Label { get => _label; set => _label = value; }

        [Bindable(true)]
        public string FamilyName { get => _familyName; set => _familyName = value; }

        [Bindable(true)]
        [AppNameEditor(false)]
        public string PermissionApp { get => _permissionApp; set => _permissionApp = value; }

        [Bindable(true)]
        public AppPermissionMode PermissionMode { get => _permissionMode; set => _permissionMode = value; }

        /// <summary>
        /// Like DefinitionSource, Ref is marked Bindable(false).
        /// </summary>
        [Bindable(false)]
        public string Ref { get => _ref; set => _ref = value; }

        [Bindable(true)]
        public long Version { get => _version; set => _version = value; }

        [Bindable(true)]
        [LabelEditor]
        public string VersionLabel { get => _versionLabel; set => _versionLabel = value; }

        [Bindable(true)]
        public long RevisionId { get; set; }

        /// <summary>
        /// Null means no production deploy date has been set.
        /// </summary>
        [Bindable(true)]
        public DateTime? ProductionDeployOnOrAfter { get; set; }

        [Bindable(true)]
        public string Revisions { get; set; }

        public AppResourceCollection<AppService> AppServices { get => _appServices; set => _appServices = value; }
        public AppResourceCollection<AppHostType> AppHostTypes { get => _appHostTypes; set => _appHostTypes = value; }
        public AppResourceCollection<AppRole> Roles { get => _roles; set => _roles = value; }
        public AppResourceCollection<alnevan.galnelio.group.Group> Groups { get => _groups; set => _groups = value; }
        public AppResourceCollection<AppOperation> Operations { get => _operations; set => _operations = value; }
        public List<ScriptImport> ScriptImports { get => _scriptImports; set => _scriptImports = value; }

        public FeatureCollection Features { get => _features; set => _features = value; }
        public ImportCollection Imports { get => _imports; set => _imports = value; }
        public TriggerCollection Triggers { get => _triggers; set => _triggers = value; }


        /// <summary>
        /// Both constructors assign ShareFilters and CredentialConfigurations, so they are non-null
        /// after construction unless a caller sets them to null.
        /// </summary>
        [ReadOnly(true)]
        [Bindable(true)]
        public ShareFilterCollection ShareFilters { get => _shareFilters; set => _shareFilters = value; }

        [ReadOnly(true)]
        [Bindable(true)]
        public CredentialConfigurationCollection CredentialConfigurations { get => _credentialConfigurations; set => _credentialConfigurations = value; }
        public AttributeGroupCollection AttributeGroups { get => _attributeGroups; set => _attributeGroups = value; }

        [Bindable(true)]
        public HubDefCollection HubDefs { get => _hubDefs; set => _hubDefs = value; }
        public Launch Launch { get; set; }
        public FeedDefCollection Feeds { get; set; }
        public bool IsSupplemented { get; set; }
        public SupplementCollection Supplements { get => _supplements; set => _supplements = value; }
        public Dynamic Dynamic { get; set; }

        /// <summary>
        /// Each create helper assigns a new empty collection only when the member is null. Calling
        /// one again, or after loading, keeps existing content.
        /// </summary>
        private void createFeeds()
        {
            if (Feeds == null)
            {
                Feeds = new FeedDefCollection("Feeds");
            }
        }
        private void createSettings()
        {
            if (Settings == null)
            {
                Settings = new AppSettingCollection("Settings");
            }
        }
        private void createCalculators()
        {
            if (Calculators == null)
            {
                Calculators = new CalculatorCollection("Calculators");
            }
        }
      
        private void createPartsReferences()
        {
            if (PartsReferences == null)
            {
                PartsReferences = new PartsReferenceCollection("PartsReferences");
            }
        }

        private void createDocumentTasks()
        {
            if (DocumentTasks == null)
            {
                DocumentTasks = new DocumentTaskCollection("DocumentTasks");
            }
        }

        private void createRecurrences()
        {
            if (Recurrences == null)
            {
                Recurrences = new global::alnevan.galnelio.App.recurrence.RecurrenceCollection("Recurrences");
            }
        }

        /// <summary>
        /// base.Prepare runs first, then every container at this level that is still null gets an
        /// empty instance, and existing ones are kept. Afterwards Feeds, Settings, Calculators,
        /// DocumentTasks, Recurrences, DefaultSorts, Media, PackageInstalls, ShareInstalls,
        /// Snapshot, Dynamic and HubDefs are all non-null. A second call creates nothing new at
        /// this level.
        /// </summary>
        public override void Prepare()
        {
            base.Prepare();

            createFeeds();
            createSettings();
            createCalculators();
            createDocumentTasks();
            createRecurrences();

            if (DefaultSorts == null) {
                DefaultSorts = new DefaultSortCollection("DefaultSorts");
            }
            if (Media == null)
            {
                Media = new Media();
            }

            if (PackageInstalls == null)
            {
                PackageInstalls = new PackageInstallCollection("PackageInstalls");
            }
            if (ShareInstalls == null)
            {
                ShareInstalls = new ShareInstallCollection("ShareInstalls");
            }
            if (Snapshot == null)
            {
                Snapshot = new Snapshot();
            }
            if (Dynamic == null)
            {
                Dynamic = new Dynamic();
            }
            if (HubDefs == null)
            {
                HubDefs = new HubDefCollection("App.HubDefs");
            }
        }

        /// <summary>
        /// Calls Lock on each listed sub-object that is present; the ?. operator skips null
        /// members, so an app that has not been through Prepare can still be locked. The
        /// AppResourceCollection members, ScriptImports, AppPublishing, LicenseRequirements,
        /// PlatformScript and Supplements are not in this list.
        /// </summary>
        public void Lock()
        {
            Features?.Lock();
            Imports?.Lock();
            Triggers?.Lock();
            ShareFilters?.Lock();
            CredentialConfigurations?.Lock();
            AttributeGroups?.Lock();
            HubDefs?.Lock();
            Launch?.Lock();
            Feeds?.Lock();
            Recurrences?.Lock();
            DocumentTasks?.Lock();
            Calculators?.Lock();
            PackageInstalls?.Lock();
            ShareInstalls?.Lock();
            Snapshot?.Lock();
            Media?.Lock();
            Settings?.Lock();
            DefaultSorts?.Lock();
            PartDefinitions?.Lock();
            PartsReferences?.Lock();
            Dynamic?.Lock();
        }


        /// <summary>
        /// The names AppLoader reads and writes, as AppXml holds them.
        /// </summary>
        public static class XName
        {
            public const string AppHostTypes = loader.AppXml.AppHostTypes;
            public const string AppPublishing = loader.AppXml.AppPublishing;
            public const string AppScope = loader.AppXml.AppScope;
            public const string AppServices = loader.AppXml.AppServices;
            public const string CultureCode = loader.AppXml.CultureCode;
            /// <summary>
            /// DataScope is the one name given as a literal string rather than taken from AppXml.
            /// </summary>
            public const string DataScope = "DataScope";
            public const string DefinitionSource = loader.AppXml.DefinitionSource;
            public const string Description = loader.AppXml.Description;
            public const string Extends = loader.AppXml.Extends;
            public const string ExtensionOrder = loader.AppXml.ExtensionOrder;
            public const string FamilyName = loader.AppXml.FamilyName;
            public const string Groups = loader.AppXml.Groups;
            public const string IsConfigurable = loader.AppXml.IsConfigurable;
            public const string IsLabelConfigurable = loader.AppXml.IsLabelConfigurable;
            public const string IsShareable = loader.AppXml.IsShareable;
            public const string Label = loader.AppXml.Label;
            public const string LicenseRequirements = loader.AppXml.LicenseRequirements;
            public const string Name = loader.AppXml.Name;
            public const string Operations = loader.AppXml.Operations;
            public const string PermissionApp = loader.AppXml.PermissionApp;
            public const string PermissionMode = loader.AppXml.PermissionMode;
            public const string PlatformScript = loader.AppXml.PlatformScript;
            public const string ProductionDeployOnOrAfter = loader.AppXml.ProductionDeployOnOrAfter;
            public const string Ref = loader.AppXml.Ref;
            public const string RevisionId = loader.AppXml.RevisionId;
            public const string Roles = loader.AppXml.Roles;
            public const string SuppressAtDomainRoot = loader.AppXml.SuppressAtDomainRoot;
            public const string Version = loader.AppXml.Version;
            public const string VersionLabel = loader.AppXml.VersionLabel;
        }
    }
}
