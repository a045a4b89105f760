/*
 * Converts an App definition between its XML element and the in-memory App object. createFromXml
 * reads the scalar settings through the typed Get helpers. It then checks for each optional child
 * section and, when one is present, builds it either with a dedicated loader (publishing,
 * licenses, typed resource collections) or by wrapping a PropertyCollection in the matching typed
 * collection. createXml walks the sections and adds a child element only for parts that are set,
 * and for most collections only when they hold entries. Both directions run a
 * ResourceContainerLoader with the Session at the same point in the sequence.
 */
using System;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using alnevan.galnelio.appresource;
using alnevan.galnelio.configuration;
using alnevan.galnelio.feature;
using alnevan.galnelio.group;
using alnevan.galnelio.license.loader;
using alnevan.galnelio.loader;
using alnevan.galnelio.script;
using alnevan.galnelio.script.loader;
using alnevan.galnelio.sharefilters;
using alnevan.galnelio.triggers;
using alnevan.galnelio.utility;
using alnevan.galnelio.property;
using alnevan.galnelio.app.supplement;
using alnevan.galnelio.hub.definition;
using HubDefCollection = alnevan.galnelio.hub.definition.HubDefCollection;
using alnevan.galnelio.sorting;
using alnevan.galnelio.mobile;
using alnevan.galnelio.autosequence;
using alnevan.galnelio.app.deployment;
using alnevan.galnelio.attributegroup;
using alnevan.galnelio.import.appImport;
using alnevan.galnelio.app.launch;
using alnevan.galnelio.app.media;
using alnevan.galnelio.hub.definition.feed;
using alnevan.galnelio.app.snapshot;
using alnevan.galnelio.cost;
using alnevan.galnelio.appservice;
using alnevan.galnelio.package;
using alnevan.galnelio.app.package;
using alnevan.galnelio.app.documenttask;
using alnevan.galnelio.app.setting;
using alnevan.galnelio.app.calculation;
using alnevan.galnelio.app.parts;
using alnevan.galnelio.App.recurrence;
using alnevan.galnelio.session;

namespace alnevan.galnelio.app.loader
{
    /// <summary>
    /// Loader for the App root element. The two overridden hooks below must stay in step, since a
    /// section written by createXml comes back on load only if createFromXml reads the same element
    /// name.
    /// </summary>
    public  class AppLoader: LoaderBase<App>
    {
        /// <summary>
        /// Element-name constants for the App's OnDirectives property collection, in both the
        /// prefixed and the bare form.
        /// </summary>
        public static class Names
        {
            //Property Collection Xml Names
            public const String AppOnDirectives = "App.OnDirectives";
            public const String OnDirectives = "OnDirectives";

        }
        
        
        /// <summary>
        /// Passes "App" as the element name and "Apps" as the parent name, the same (elementName,
        /// parentXmlName) pair that the other LoaderBase subclasses forward to the base.
        /// </summary>
        public AppLoader() : base("App", "Apps") { }

        /// <summary>
        /// Resolves an App nested under parentXml in one of three ways, checked in this order. A
        /// non-empty value for elementName gives a reference-only App, a child element of that name
        /// gives a fully loaded App, and neither gives a new empty App, so the result is never
        /// null. If both a value and an element are present, the reference wins because it is
        /// tested first.
        /// </summary>
        public App CreateFromParentXml(XElement parentXml, XName elementName)
        {
            if (!String.IsNullOrEmpty(parentXml.GetString(elementName)))
            {
                // Example: a value of "Sales" yields an App whose Ref is "Sales" and whose other
                // members are left as the App constructor sets them.
                App app = new App();
                app.Ref = parentXml.GetString(elementName);
                return app;
            }

            if (parentXml.Element(elementName) != null)
            {
                // Passes the child element itself, not parentXml, so every lookup in createFromXml
                // is relative to the App element.
                return CreateFromXml(parentXml.Element(elementName));
            }

            // Returning an empty App instead of null lets callers use the result directly when the
            // parent carries no App at all.
            return new App();
        }

        /// <summary>
        /// Fills an already constructed App from its XML element. Any section whose element is
        /// missing is skipped, which leaves that member as the App constructor set it. The
        /// exceptions are PlatformScript and the resource container pass, which run whether or not
        /// their XML is present.
        /// </summary>
        protected override void createFromXml(XElement appXml, App app)
        {

            // Scalar values come first, and a missing value takes the helper's fallback. The three
            // enums carry explicit fallback values: AppScope.Default, DataScope.Default and
            // AppPermissionMode.GrantByDefault. AppScope is parsed from the raw string through
            // EnumHelper, while the other two use GetEnum.
            app.Ref =  appXml.GetString( App.XName.Ref);
            app.Extends = appXml.GetString( App.XName.Extends);
            app.ExtensionOrder = appXml.GetString(App.XName.ExtensionOrder);
            app.Name = appXml.GetString(App.XName.Name);
            app.FamilyName = appXml.GetString(App.XName.FamilyName);
            app.AppScope = EnumHelper<AppScope>.Parse(appXml.GetString(App.XName.AppScope), AppScope.Default);
            app.DataScope = appXml.GetEnum<DataScope>(App.XName.DataScope, DataScope.Default);
            app.Version = appXml.GetLong(App.XName.Version);
            app.VersionLabel = appXml.GetString(App.XName.VersionLabel);
            app.Description = appXml.GetString(App.XName.Description);
            app.Label = appXml.GetString(App.XName.Label);
            app.PermissionApp = appXml.GetString(App.XName.PermissionApp);
            app.PermissionMode = appXml.GetEnum<AppPermissionMode>(App.XName.PermissionMode, AppPermissionMode.GrantByDefault);
            app.IsConfigurable =  appXml.GetBool(App.XName.IsConfigurable);
            app.IsLabelConfigurable = appXml.GetBool(App.XName.IsLabelConfigurable);
            app.IsShareable = appXml.GetBool(App.XName.IsShareable);
            app.SuppressAtDomainRoot = appXml.GetBool(App.XName.SuppressAtDomainRoot);
            app.CultureCode = appXml.GetString(App.XName.CultureCode);
            app.DefinitionSource = appXml.GetString(App.XName.DefinitionSource);
            app.RevisionId = appXml.GetLong(App.XName.RevisionId);
            // Read as a nullable DateTime, so the absence of a deployment date can be represented
            // as null rather than as some default date.
            app.ProductionDeployOnOrAfter = appXml.GetNullableDateTime(App.XName.ProductionDeployOnOrAfter);

            XElement apnXml = appXml.Element(App.XName.AppPublishing);
            if (apnXml != null)
            {
                // AppPublishingLoader parses the element itself. app.AppPublishing is left
                // untouched when the element is absent, and createXml writes it back only when it
                // is non-null.
                AppPublishingLoader appLoader = new AppPublishingLoader();
                app.AppPublishing = appLoader.CreateFromXml(apnXml);
            }
            // Called without first checking for the element, so PlatformScript is assigned on
            // every load and any missing entry is left to ScriptSettingsLoader to handle.
            // createXml mirrors this with an unconditional CreateInParentXml.
            ScriptSettingsLoader pfsSettingLoader = new ScriptSettingsLoader();
            app.PlatformScript = pfsSettingLoader.CreateFromParentXml(appXml,  App.XName.PlatformScript, false);
           

            XElement licenseXml = appXml.Element(App.XName.LicenseRequirements);

            if (licenseXml != null)
            {
                // The license element is handed over whole. createXml writes it back only when
                // AllLicenses or AnyLicenses has an entry, so an empty requirement set produces no
                // element on save.
                LicenseRequirementLoader licenseLoader = new LicenseRequirementLoader();
                app.LicenseRequirements = licenseLoader.CreateFromXml(licenseXml);
            }

            XElement hosttypesXml = appXml.Element(App.XName.AppHostTypes);

            if (hosttypesXml != null)
            {
                // Each typed resource section (host types, roles, operations, groups, services)
                // goes through AppResourceCollectionLoader<T>, which turns every child element
                // into one T whatever the child's name.
                AppResourceCollectionLoader<AppHostType> hosttypeResourceLoader = new AppResourceCollectionLoader<AppHostType>();
                app.AppHostTypes = hosttypeResourceLoader.CreateFromXml(hosttypesXml);
            }

            // The container name is the literal "ScriptImports" rather than an App.XName entry.
            // createXml writes the same literal, so the two must change together.
            XElement importsXml = appXml.Element("ScriptImports");

            if (importsXml != null)
            {
                // Each Import child contributes one ScriptImport holding only its Ref. Entries are
                // appended to app.ScriptImports with no null check, so this relies on that list
                // being non-null on a newly constructed App.
                foreach (XElement p in importsXml.Elements(ScriptImport.XName.Import))
                {
                    ScriptImport imp = new ScriptImport();
                    imp.Ref = p.GetString(ScriptImport.XName.Ref);
                    app.ScriptImports.Add(imp);
                }
            }

            XElement rolesXml = appXml.Element(App.XName.Roles);

            if (rolesXml != null)
            {
                AppResourceCollectionLoader<AppRole> roleResourceLoader = new AppResourceCollectionLoader<AppRole>();
                app.Roles = roleResourceLoader.CreateFromXml(rolesXml);
            }


            XElement operationsXml = appXml.Element(App.XName.Operations);

            if (operationsXml != null)
            {
                AppResourceCollectionLoader<AppOperation> operationResourceLoader = new AppResourceCollectionLoader<AppOperation>();
                app.Operations = operationResourceLoader.CreateFromXml(operationsXml);
            }

            XElement groupsXml = appXml.Element(App.XName.Groups);

            if (groupsXml != null)
            {
                AppResourceCollectionLoader<Group> groupResourceLoader = new AppResourceCollectionLoader<Group>();
                app.Groups = groupResourceLoader.CreateFromXml(groupsXml);
            }

            XElement appServicesXml = appXml.Element(App.XName.AppServices);

            if (appServicesXml != null)
            {
                AppResourceCollectionLoader<AppService> appServiceLoader = new AppResourceCollectionLoader<AppService>();
                app.AppServices = appServiceLoader.CreateFromXml(appServicesXml);
            }

            // From here on, sections are stored as generic PropertyCollections under literal
            // "App."-prefixed element names and then wrapped in a typed collection. The wrapper
            // works on whatever the PropertyCollection constructor parsed from the element.
            XElement featureXml = appXml.Element("App.Features");

            if (featureXml != null)
            {

                PropertyCollection featureCollection = new PropertyCollection(featureXml, "",  null, null);
                app.Features = new FeatureCollection(featureCollection);
            }

            XElement appImportXml = appXml.Element("App.Imports");
            if (appImportXml != null)
            {
                PropertyCollection appImportCollection = new PropertyCollection(appImportXml, "", null, null);
                app.Imports = new ImportCollection(appImportCollection);

            }

                XElement triggerXml = appXml.Element("App.Triggers");

                if (triggerXml != null)
                {
                    PropertyCollection triggerCollection = new PropertyCollection(triggerXml, "", null, null);
                    app.Triggers = new TriggerCollection(triggerCollection);

                }


                XElement shareFilterXml = appXml.Element("App.ShareFilters");

                if (shareFilterXml != null)
                {
                    PropertyCollection shareFilterCollection = new PropertyCollection(shareFilterXml, "", null, null);
                    app.ShareFilters = new ShareFilterCollection(shareFilterCollection);
                }


                XElement securityXml = appXml.Element("App.CredentialConfigurations");

                if (securityXml != null)
                {
                    PropertyCollection securityCollection = new PropertyCollection(securityXml, "", null, null);
                    app.CredentialConfigurations = new CredentialConfigurationCollection(securityCollection);
                }

                XElement attributeGroupXml = appXml.Element("App.AttributeGroups");

                if (attributeGroupXml != null)
                {
                    PropertyCollection attributeGroupCollection = new PropertyCollection(attributeGroupXml);
                    app.AttributeGroups = new AttributeGroupCollection(attributeGroupCollection);
                }

                XElement supplementXml = appXml.Element("App.Supplements");
                if (supplementXml != null)
                {
                    // Supplements is the one section here whose fourth PropertyCollection argument
                    // is true rather than null.
                    PropertyCollection supplementCollection = new PropertyCollection(supplementXml, "", null, true);
                    app.Supplements = new SupplementCollection(supplementCollection);
                }

                XElement hubXml = appXml.Element("App.HubDefs");
                if (hubXml != null)
                {
                    PropertyCollection hubCollection = new PropertyCollection(hubXml);
                    app.HubDefs = new HubDefCollection(hubCollection);
                }

                XElement sortXml = appXml.Element("App.DefaultSorts");
                if (sortXml != null)
                {
                    PropertyCollection sortCollection = new PropertyCollection(sortXml);
                    app.DefaultSorts = new DefaultSortCollection(sortCollection);
                }



                XElement mobileXml = appXml.Element("App.Mobile");

                if (mobileXml != null)
                {

                    // Sections built with a name argument, such as "Mobile" here, are written back
                    // in createXml through Properties.CreateXml("App") rather than the
                    // parameterless CreateXml.
                    PropertyCollection mobileCollection = new PropertyCollection(mobileXml, "Mobile");
                    app.Mobile = new Mobile(mobileCollection);
                }



                XElement costXml = appXml.Element("App.CostConfiguration");

                if (costXml != null)
                {

                    PropertyCollection costCollection = new PropertyCollection(costXml, "CostConfiguration");
                    app.CostConfiguration = new CostConfiguration(costCollection);
                }

                XElement deploymentsXml = appXml.Element("App.Deployments");

                if (deploymentsXml != null)
                {

                    PropertyCollection deploymentCollection = new PropertyCollection(deploymentsXml, "Deployments");
                    app.Deployments = new AppDeploymentCollection(deploymentCollection);
                }

                XElement autosequencesXml = appXml.Element("App.AutoSequences");

                if (autosequencesXml != null)
                {

                    PropertyCollection autosequenceCollection = new PropertyCollection(autosequencesXml, "AutoSequences");
                    app.AutoSequences = new AutoSequenceConfigurationCollection(autosequenceCollection);
                }

                XElement launchXml = appXml.Element("App.Launch");

                if (launchXml != null)
                {

                    PropertyCollection launchCollection = new PropertyCollection(launchXml, "Launch");
                    app.Launch = new Launch(launchCollection);
                }

                // Unlike the sections around it, the resource container pass always runs, reading
                // from the whole App element into app with this loader's Session. createXml runs
                // the matching pass at the same point, between Launch and Settings.
                ResourceContainerLoader resourceContainerLoader = new ResourceContainerLoader(Session);
                resourceContainerLoader.CreateFromXml(appXml, app);


                XElement settingsXml = appXml.Element("App.Settings");

                if (settingsXml != null)
                {

                    PropertyCollection settingsCollection = new PropertyCollection(settingsXml, "Settings");
                    app.Settings = new AppSettingCollection(settingsCollection);
                }

                XElement mediaXml = appXml.Element("App.Media");

                if (mediaXml != null)
                {

                    PropertyCollection mediaCollection = new PropertyCollection(mediaXml, "Media");
                    app.Media = new Media(mediaCollection);
                }

                XElement feedsXml = appXml.Element("App.Feeds");
                if (feedsXml != null)
                {
                    PropertyCollection feedsCollection = new PropertyCollection(feedsXml, "Feeds");
                    app.Feeds = new FeedDefCollection(feedsCollection);
                }

                XElement snapshotXml = appXml.Element("App.Snapshot");

                if (snapshotXml != null)
                {
                    PropertyCollection snapshotCollection = new PropertyCollection(snapshotXml, "Snapshot");
                    app.Snapshot = new Snapshot(snapshotCollection);
                }

                XElement shareXml = appXml.Element("App.ShareInstalls");

                if (shareXml != null)
                {
                    // ShareInstalls, like PackageInstalls below, uses the single-argument
                    // PropertyCollection constructor and is written back with the parameterless
                    // CreateXml.
                    PropertyCollection shareCollection = new PropertyCollection(shareXml);
                    app.ShareInstalls = new ShareInstallCollection(shareCollection);
                }

                XElement packageInstalllXml = appXml.Element("App.PackageInstalls");
                if (packageInstalllXml != null)
                {
                    PropertyCollection packageInstallCollection = new PropertyCollection(packageInstalllXml);
                    app.PackageInstalls = new PackageInstallCollection(packageInstallCollection);
                }

                XElement calculatorXml = appXml.Element("App.Calculators");
                if (calculatorXml != null)
                {
                    PropertyCollection calculatorecollection = new PropertyCollection(calculatorXml, "Calculators");
                    app.Calculators = new CalculatorCollection(calculatorecollection);
                }

                XElement documentTaskXml = appXml.Element("App.DocumentTasks");
                if (documentTaskXml != null)
                {
                    PropertyCollection documenttaskcollection = new PropertyCollection(documentTaskXml, "DocumentTasks");
                    app.DocumentTasks = new DocumentTaskCollection(documenttaskcollection);
                }

                XElement recurrenceXml = appXml.Element("App.Recurrences");
                if (recurrenceXml != null)
                {
                    PropertyCollection recurrencecollection = new PropertyCollection(recurrenceXml, "Recurrences");
                    app.Recurrences = new RecurrenceCollection(recurrencecollection);
                }

                XElement partsXml = appXml.Element("App.PartDefinitions");

                if(partsXml != null)
                {
                    PropertyCollection partcollection = new PropertyCollection(partsXml, "PartDefinitions");
                    app.PartDefinitions = new PartDefinitions(partcollection);
                }

                XElement partsReferenceXml = appXml.Element("App.PartsReferences");
                 
                if(partsReferenceXml != null)
                {
                    PropertyCollection partsreferencecollection = new PropertyCollection(partsReferenceXml);
                    app.PartsReferences = new PartsReferenceCollection(partsreferencecollection);
                }

                // Two element forms feed app.Dynamic. DynamicAttributes builds a Dynamic and sets
                // only its attributes, while a full Dynamic element builds one from its own
                // properties.
                XElement dynamicAttributesXml = appXml.Element("DynamicAttributes");

                if (dynamicAttributesXml != null)
                { 
                    PropertyCollection attributes = new PropertyCollection(dynamicAttributesXml, "Attributes");
                    app.Dynamic = new @dynamic.Dynamic();
                    app.Dynamic.Attributes(new @dynamic.Attributes(attributes));
                }

                // This block runs after the DynamicAttributes block and replaces app.Dynamic
                // outright, so when both elements are present the DynamicAttributes result is
                // discarded. createXml writes a single element from app.Dynamic.Properties,
                // whichever form was loaded.
                XElement dynamicXml = appXml.Element("Dynamic");
                if (dynamicXml != null)
                {
                    PropertyCollection dynamics = new PropertyCollection(dynamicXml);
                    app.Dynamic = new @dynamic.Dynamic(dynamics);
                }
            }

            /// <summary>
            /// Writes an App into its element: scalar values first, then publishing, licenses and
            /// PlatformScript, then each section. Sections are added as child elements in the order
            /// of the calls below, so reordering the calls changes the element order of the output.
            /// A collection that is null or empty produces no element, and on reload that member
            /// stays as the App constructor set it.
            /// </summary>
            protected override void createXml(App app, XElement appXml)
            {
                appXml.SetValue(App.XName.Ref, app.Ref);
                appXml.SetValue(App.XName.Extends, app.Extends);
                appXml.SetValue(App.XName.ExtensionOrder, app.ExtensionOrder);
                appXml.SetValue(App.XName.Name, app.Name);
                appXml.SetValue(App.XName.FamilyName, app.FamilyName);
                // AppScope and PermissionMode are written as their enum names through ToString,
                // while DataScope is passed to SetValue as the enum value itself. The read side
                // parses all three back, each with its own fallback.
                appXml.SetValue(App.XName.DataScope, app.DataScope);
                appXml.SetValue(App.XName.AppScope, app.AppScope.ToString());
                appXml.SetValue(App.XName.Version, app.Version);
                appXml.SetValue(App.XName.VersionLabel, app.VersionLabel);
                appXml.SetValue(App.XName.Description, app.Description);
                appXml.SetValue(App.XName.Label, app.Label);
                appXml.SetValue(App.XName.PermissionApp, app.PermissionApp);
                appXml.SetValue(App.XName.PermissionMode, app.PermissionMode.ToString());
                appXml.SetValue(App.XName.IsConfigurable, app.IsConfigurable);
                appXml.SetValue(App.XName.IsLabelConfigurable, app.IsLabelConfigurable);
                appXml.SetValue(App.XName.IsShareable, app.IsShareable);
                appXml.SetValue(App.XName.CultureCode, app.CultureCode);
                appXml.SetValue(App.XName.DefinitionSource, app.DefinitionSource);
                appXml.SetValue(App.XName.SuppressAtDomainRoot, app.SuppressAtDomainRoot);
                appXml.SetValue(App.XName.ProductionDeployOnOrAfter, app.ProductionDeployOnOrAfter);

                if (app.AppPublishing != null)
                {
                    AppPublishingLoader appPubLoader = new AppPublishingLoader();
                    appXml.Add(appPubLoader.CreateXml(app.AppPublishing));
                }

                if (app.LicenseRequirements != null)
                {
                    // Both lists are checked so that a requirement object with no entries in
                    // either is skipped. For example, zero AllLicenses and one AnyLicenses entry
                    // still writes the element.
                    if (app.LicenseRequirements.AllLicenses.Count > 0 || app.LicenseRequirements.AnyLicenses.Count > 0)
                    {
                        LicenseRequirementLoader licenseLoader = new LicenseRequirementLoader();
                        appXml.Add(licenseLoader.CreateXml(app.LicenseRequirements));
                    }
                }

           
                 ScriptSettingsLoader pfsLoader = new ScriptSettingsLoader();
                 pfsLoader.CreateInParentXml(appXml, App.XName.PlatformScript, app.PlatformScript);

            if (app.AppHostTypes != null && app.AppHostTypes.Any())
                {
                    AppResourceCollectionLoader<AppHostType> hostsLoader = new AppResourceCollectionLoader<AppHostType>();
                    appXml.Add(hostsLoader.CreateXml(app.AppHostTypes));
                }


                if (app.ScriptImports != null && app.ScriptImports.Any())
                {

                    XElement jsImportXml = new XElement("ScriptImports");
                    foreach (ScriptImport imp in app.ScriptImports)
                    {
                        // Each import becomes an Import element carrying Ref as an attribute, the
                        // shape the read loop in createFromXml walks.
                        jsImportXml.Add(new XElement(ScriptImport.XName.Import, new XAttribute(ScriptImport.XName.Ref, imp.Ref)));
                    }

                    appXml.Add(jsImportXml);
                }

                if (app.Groups != null && app.Groups.Any())
                {
                    AppResourceCollectionLoader<Group> groupLoader = new AppResourceCollectionLoader<Group>();
                    appXml.Add(groupLoader.CreateXml(app.Groups));
                }
              if (app.AppGroups != null && app.AppGroups.Any())
              {
                  AppResourceCollectionLoader<AppGroup> appGroupLoader = new AppResourceCollectionLoader<AppGroup>();
                  appXml.Add(appGroupLoader.CreateXml(app.AppGroups));
              }

                if (app.Operations != null && app.Operations.Any())
                {
                    AppResourceCollectionLoader<AppOperation> operationLoader = new AppResourceCollectionLoader<AppOperation>();
                    appXml.Add(operationLoader.CreateXml(app.Operations));
                }

                if (app.Roles != null && app.Roles.Any())
                {
                    AppResourceCollectionLoader<AppRole> roleLoader = new AppResourceCollectionLoader<AppRole>();
                    appXml.Add(roleLoader.CreateXml(app.Roles));
                }

                if (app.AppServices != null && app.AppServices.Any())
                {
                    AppResourceCollectionLoader<AppService> appServiceLoader = new AppResourceCollectionLoader<AppService>();
                    appXml.Add(appServiceLoader.CreateXml(app.AppServices));
                }


                // Property-backed collections are serialized by their own PropertyCollection, and
                // the Any() test on the wrapper keeps empty sections out of the output.
                if (app.Features != null && app.Features.Any())
                {
                    XElement featureXml = app.Features.Properties.CreateXml();
                    appXml.Add(featureXml);
                }

                if (app.Imports != null && app.Imports.Any())
                {
                    XElement importXml = app.Imports.Properties.CreateXml();
                    appXml.Add(importXml);
                }

                if (app.Triggers != null && app.Triggers.Any())
                {
                    XElement triggerXml = app.Triggers.Properties.CreateXml();
                    appXml.Add(triggerXml);
                }

                if (app.ShareFilters != null && app.ShareFilters.Any())
                {
                    XElement shareFiltersXml = app.ShareFilters.Properties.CreateXml();
                    appXml.Add(shareFiltersXml);
                }

                if (app.CredentialConfigurations != null && app.CredentialConfigurations.Any())
                {
                    XElement credentialsXml = app.CredentialConfigurations.Properties.CreateXml();
                    appXml.Add(credentialsXml);
                }

                if (app.HubDefs != null && app.HubDefs.Any())
                {
                    XElement hubXml = app.HubDefs.Properties.CreateXml();
                    appXml.Add(hubXml);
                }

                if (app.AttributeGroups != null && app.AttributeGroups.Any())
                {
                    XElement attributeGroupXml = app.AttributeGroups.Properties.CreateXml();
                    appXml.Add(attributeGroupXml);
                }

                if (app.Supplements != null && app.Supplements.Any())
                {
                    XElement supplementsXml = app.Supplements.Properties.CreateXml();
                    appXml.Add(supplementsXml);
                }

                if (app.DefaultSorts != null && app.DefaultSorts.Any())
                {
                    XElement sortXml = app.DefaultSorts.Properties.CreateXml();
                    appXml.Add(sortXml);
                }

                // Mobile, Launch, Media, Feeds, Snapshot, PartDefinitions and Dynamic are tested
                // only for null, so they are written even when they hold no entries.
                if (app.Mobile != null)
                {
                    XElement mobileXml = app.Mobile.Properties.CreateXml("App");
                    appXml.Add(mobileXml);
                }

                // Written only when Statuses() returns a sequence with at least one item. If
                // Statuses() returns null, the null-conditional call yields null, and null == true
                // is false. A null result is therefore treated the same as an empty one: both skip
                // the element.
                if (app.CostConfiguration != null && (app.CostConfiguration.Statuses()?.Any() == true))
                {
                    XElement costXml = app.CostConfiguration.Properties.CreateXml("App");
                    appXml.Add(costXml);
                }

                if (app.Deployments != null && app.Deployments.Any())
                {
                    XElement deploymentsXml = app.Deployments.Properties.CreateXml("App");
                    appXml.Add(deploymentsXml);
                }

                if (app.AutoSequences != null && app.AutoSequences.Any())
                {
                    XElement autosequencesXml = app.AutoSequences.Properties.CreateXml("App");
                    appXml.Add(autosequencesXml);
                }

                if (app.Launch != null)
                {
                    XElement launchXml = app.Launch.Properties.CreateXml("App");
                    appXml.Add(launchXml);
                }

                // Runs at the same position as in createFromXml, with a fresh loader carrying this
                // loader's Session.
                ResourceContainerLoader resourceContainerLoader = new ResourceContainerLoader(Session);
                resourceContainerLoader.CreateXml(app, appXml);


                // Count() > 0 tests for entries in the same way Any() does for the other
                // collections.
                if (app.Settings != null && app.Settings.Count() > 0)
                {
                    XElement settingsXml = app.Settings.Properties.CreateXml("App");
                    appXml.Add(settingsXml);
                }


                if (app.Media != null)
                {
                    XElement mediaXml = app.Media.Properties.CreateXml("App");
                    appXml.Add(mediaXml);
                }

                if (app.Feeds != null)
                {
                    XElement feedsXml = app.Feeds.Properties.CreateXml("App");
                    appXml.Add(feedsXml);
                }

                if (app.Snapshot != null)
                {
                    XElement snapshotXml = app.Snapshot.Properties.CreateXml("App");
                    appXml.Add(snapshotXml);
                }

                if (app.ShareInstalls != null && app.ShareInstalls.Any())
                {
                    XElement shareInstallsXml = app.ShareInstalls.Properties.CreateXml();
                    appXml.Add(shareInstallsXml);
                }

              
                if (app.PackageInstalls != null && app.PackageInstalls.Any())
                {
                    XElement packageInstallsXml = app.PackageInstalls.Properties.CreateXml();
                    appXml.Add(packageInstallsXml);
                }

                if (app.Calculators != null && app.Calculators.Any())
                {
                    XElement calucalorsXml = app.Calculators.Properties.CreateXml("App");
                    appXml.Add(calucalorsXml);
                }

                if (app.DocumentTasks != null && app.DocumentTasks.Any())
                {
                    XElement documentTasksXml = app.DocumentTasks.Properties.CreateXml("App");
                    appXml.Add(documentTasksXml);
                }

                if (app.Recurrences != null && app.Recurrences.Any())
                {
                    XElement recurrencesXml = app.Recurrences.Properties.CreateXml("App");
                    appXml.Add(recurrencesXml);
                }

                if (app.PartsReferences != null && app.PartsReferences.Any())
                 {
                     XElement partsReferencesXml = app.PartsReferences.Properties.CreateXml("App");
                     appXml.Add(partsReferencesXml);
                 }


            if (app.PartDefinitions != null)
                {
                    XElement partsXml = app.PartDefinitions.Properties.CreateXml("App");
                    appXml.Add(partsXml);
                }

                if (app.Dynamic != null)
                {
                XElement dynamicXml = app.Dynamic.Properties.CreateXml();
                appXml.Add(dynamicXml);
                }
        }
    }
}
