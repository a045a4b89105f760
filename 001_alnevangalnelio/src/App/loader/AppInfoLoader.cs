/*
 * Converts an AppInfo to and from its XML form. createFromXml first assigns the scalar values from
 * the root element. It then goes through the optional child elements, and for each one that is
 * present it builds the matching part with a dedicated loader or by wrapping the element in a
 * PropertyCollection. createXml writes the same parts back, skipping any that are null or empty. A
 * skipped part and an absent element therefore look the same when read again. Element names come
 * from the nested Names class, from nameof on AppInfo properties, or from inline strings, and each
 * name must be spelled the same way by the reader and the writer.
 */
using alnevan.galnelio.app;
using alnevan.galnelio.applist;
using alnevan.galnelio.applist.loader;
using alnevan.galnelio.configuration;
using alnevan.galnelio.configuration.loader;
using alnevan.galnelio.contact;
using alnevan.galnelio.cost;
using alnevan.galnelio.culture;
using alnevan.galnelio.culture.loader;
using alnevan.galnelio.currency;
using alnevan.galnelio.domain;
using alnevan.galnelio.entity;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.eula;
using alnevan.galnelio.eula.loader;
using alnevan.galnelio.feature;
using alnevan.galnelio.hub.definition.chronicle;
using alnevan.galnelio.loader;
using alnevan.galnelio.license.loader;
using alnevan.galnelio.mobile;
using alnevan.galnelio.property;
using alnevan.galnelio.script;
using alnevan.galnelio.script.loader;
using alnevan.galnelio.session;
using alnevan.galnelio.ui;
using alnevan.galnelio.ui.action;
using alnevan.galnelio.ui.action.loader;
using alnevan.galnelio.ui.loader;
using alnevan.galnelio.utility;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using alnevan.galnelio.app.media;

namespace alnevan.galnelio.app.loader
{
    public class AppInfoLoader : LoaderBase<AppInfo>
    {
        /// <summary>
        /// Element names shared by createFromXml and createXml, so that both sides of the round
        /// trip spell them the same way. The other elements are named inline with nameof or string
        /// literals.
        /// </summary>
        private static class Names
        {
            public const string HubInfo = "HubInfo";
            public const string DomainCurrency = "DomainCurrency";
            public const string ProjectCurrency = "ProjectCurrency";
            public const string CalendarConfiguration = "CalendarConfiguration";
            public const string CurrencyDefinition = "CurrencyDefinition";
            public const string CurrencyDefinitions = "CurrencyDefinitions";
            public const string CurrencyRates = "CurrencyRates";
            public const string CurrencyRateTypes = "CurrencyRateTypes";
            public const string Culture = "Culture";
            public const string Media = "Media";
            public const string IsProjectDirectoryEnforced = "IsProjectDirectoryEnforced";
            public const string Marker = "Marker";
            public const string IsDiscussionsEnabled = "IsDiscussionsEnabled";
            public const string DomainContact = "DomainContact";
        }

        /// <summary>
        /// Hands the names AppInfo and AppInfos and the session to LoaderBase. Unlike the nested
        /// loaders created in the two methods below, this loader is built with a session.
        /// </summary>
        public AppInfoLoader(SessionInstance session)
            : base("AppInfo", "AppInfos", session)
        { }

        /// <summary>
        /// Fills appInfo in two phases. Every scalar is assigned unconditionally through the
        /// GetString, GetBool, GetLong and GetEnum helpers, keyed by name. After that, each
        /// optional section is read only when its element exists, and a missing element leaves that
        /// property as it was. Element returns the first child with the given name, so a section
        /// that appears twice contributes only its first occurrence.
        /// </summary>
        protected override void createFromXml(XElement appInfoXml, AppInfo appInfo)
        {
            appInfo.Ref = appInfoXml.GetString(nameof(AppInfo.Ref));
            appInfo.Name = appInfoXml.GetString(nameof(AppInfo.Name));
            appInfo.Label = appInfoXml.GetString(nameof(AppInfo.Label));
            appInfo.Description = appInfoXml.GetString(nameof(AppInfo.Description));
            appInfo.IsConfigurable = appInfoXml.GetBool(nameof(AppInfo.IsConfigurable));
            appInfo.AppVersion = appInfoXml.GetLong(nameof(AppInfo.AppVersion));
            appInfo.AppVersionLabel = appInfoXml.GetString(nameof(AppInfo.AppVersionLabel));
            appInfo.StoreVersion = appInfoXml.GetLong(nameof(AppInfo.StoreVersion));
            appInfo.IsEnabled = appInfoXml.GetBool(nameof(AppInfo.IsEnabled));
            appInfo.EulaRequired = appInfoXml.GetBool(nameof(AppInfo.EulaRequired));
            // The enum values fall back to AppScope.Default and DataScope.Default. createXml
            // leaves them out when they equal the default, so this fallback is what restores them
            // on a round trip.
            appInfo.AppScope = appInfoXml.GetEnum<AppScope>(nameof(AppInfo.AppScope), AppScope.Default);
            appInfo.DataScope = appInfoXml.GetEnum<DataScope>(nameof(AppInfo.DataScope), DataScope.Default);
            appInfo.IsExtended = appInfoXml.GetBool(nameof(AppInfo.IsExtended));
            appInfo.Extensions = appInfoXml.GetString(nameof(AppInfo.Extensions));
            appInfo.WorkflowDefaultView = appInfoXml.GetString(nameof(AppInfo.WorkflowDefaultView));
            appInfo.DomainUserMeetsLicenseRequirements = appInfoXml.GetBool(nameof(AppInfo.DomainUserMeetsLicenseRequirements));
            appInfo.Revisions = appInfoXml.GetString(nameof(AppInfo.Revisions));
            appInfo.SuppressAtDomainRoot = appInfoXml.GetBool(nameof(AppInfo.SuppressAtDomainRoot));
            // These three are keyed by Names constants instead of nameof, and createXml uses the
            // same constants. Renaming the AppInfo properties therefore leaves their XML names
            // unchanged.
            appInfo.IsProjectDirectoryEnforced = appInfoXml.GetBool(Names.IsProjectDirectoryEnforced);
            appInfo.Marker = appInfoXml.TryGetLong(Names.Marker);
            appInfo.IsDiscussionsEnabled = appInfoXml.GetBool(Names.IsDiscussionsEnabled);
            DateTime dateTime = appInfoXml.GetDateTime(nameof(AppInfo.CreatedDateTime));
            appInfo.CreatedDateTime = dateTime;

            var licensingRequirementXml = appInfoXml.Element("LicenseRequirements");
            if (licensingRequirementXml != null)
            {
                var loader = new LicenseRequirementLoader();
                appInfo.LicenseRequirements = loader.CreateFromXml(licensingRequirementXml);
            }

            var configurationsXml = appInfoXml.Element("AppConfigurations");
            if (configurationsXml != null)
            {
                var loader = new AppConfigurationLoader();
                // Configurations and Lists are appended with AddRange rather than assigned. The
                // AppInfo passed in must already hold non-null collections for these two, and any
                // items already in them stay ahead of the loaded ones.
                appInfo.Configurations.AddRange(loader.CreateListFromXml(configurationsXml));
            }

            var listsXml = appInfoXml.Element("AppLists");
            if (listsXml != null)
            {
                var loader = new AppListLoader();
                appInfo.Lists.AddRange(loader.CreateListFromXml(listsXml));
            }

            // Sections with an App. prefix are wrapped in a PropertyCollection that is also given
            // the shorter name. createXml rebuilds them with CreateXml("App"), and the element it
            // produces must be named App.HostedDomains again for this lookup to find it.
            var hostedDomainsXml = appInfoXml.Element("App.HostedDomains");
            if (hostedDomainsXml != null)
            {
                var properties = new PropertyCollection(hostedDomainsXml, "HostedDomains");
                appInfo.HostedDomains = new HostedDomains(properties);
            }

            var eulasXml = appInfoXml.Element("Eulas");
            if (eulasXml != null)
            {
                var loader = new EulaLoader();
                // RequiredEulas is replaced rather than appended, and ToList copies the loader's
                // sequence into a new list.
                appInfo.RequiredEulas = loader.CreateListFromXml(eulasXml).ToList();
            }

            var entityDefsXml = appInfoXml.Element("EntityDefs");
            if (entityDefsXml != null)
            {
                var loader = new EntityDefLoader();
                var entityDefs = loader.CreateListFromXml(entityDefsXml);
                // The null check guards the loader's result. An empty result still replaces
                // EntityDefs with an empty list, and Roles below follows the same rule.
                if (entityDefs != null)
                {
                    appInfo.EntityDefs = entityDefs.ToList();
                }
            }

            var rolesXml = appInfoXml.Element("Roles");
            if (rolesXml != null)
            {
                var loader = new AppRoleLoader();
                var roles = loader.CreateListFromXml(rolesXml);
                if (roles != null)
                {
                    appInfo.Roles = roles.ToList();
                }
            }

            // Builds an AppUiInfo from three optional groups. Only children named Action, Event
            // and CompiledScript are loaded, and any other child under those groups is ignored. Ui
            // is assigned whenever the Ui element exists, even if all three groups are missing,
            // which gives empty lists.
            XElement uiXml = appInfoXml.Element("Ui");
            if (uiXml != null)
            {
                var ui = new AppUiInfo();
                XElement actionsXml = uiXml.Element("Actions");
                if (actionsXml != null)
                {
                    var actionLoader = new ActionLoader();
                    // Each item is added in document order, so the lists keep the order the XML
                    // gives them.
                    foreach (XElement actionXml in actionsXml.Elements("Action"))
                    {
                        ui.Actions.Add(actionLoader.CreateFromXml(actionXml));
                    }
                }

                XElement eventsXml = uiXml.Element("Events");
                if (eventsXml != null)
                {
                    var eventLoader = new EventLoader();
                    foreach (XElement eventXml in eventsXml.Elements("Event"))
                    {
                        ui.Events.Add(eventLoader.CreateFromXml(eventXml));
                    }
                }

                XElement scriptsXml = uiXml.Element("CompiledScripts");
                if (scriptsXml != null)
                {
                    var ScriptLoader = new CompiledScriptLoader();
                    foreach (XElement scriptXml in scriptsXml.Elements("CompiledScript"))
                    {
                        ui.Scripts.Add(ScriptLoader.CreateFromXml(scriptXml));
                    }
                }

                appInfo.Ui = ui;
            }

            XElement statisticXml = appInfoXml.Element("Statistic");
            if (statisticXml != null)
            {
                var loader = new AppStatisticLoader();
                appInfo.Statistic = loader.CreateFromXml(statisticXml);
            }

            var keyedEntitySetsXml = appInfoXml.Element("KeyedEntitySets");
            if (keyedEntitySetsXml != null)
            {
                var loader = new KeyedEntitySetLoader();
                // AppEntities is replaced with a new list built from the loader's sequence.
                appInfo.AppEntities = loader.CreateListFromXml(keyedEntitySetsXml).ToList();
            }

            var costConfigXml = appInfoXml.Element("App.CostConfiguration");
            if (costConfigXml != null)
            {
                var properties = new PropertyCollection(costConfigXml, "CostConfiguration");
                appInfo.CostConfiguration = new CostConfiguration(properties);
            }

            // The hub section is wrapped whole, with no name argument. createXml writes it back
            // with CreateXml() and no prefix, so that call must produce an element named HubInfo.
            XElement hubInfoXml = appInfoXml.Element(Names.HubInfo);
            if (hubInfoXml != null)
            {
                var properties = new PropertyCollection(hubInfoXml);
                var hubInfo = new alnevan.galnelio.hub.HubInfo(properties);
                appInfo.Hub = hubInfo;
            }

            // ProjectCurrency and DomainCurrency have two levels: the outer element only carries a
            // CurrencyDefinition child. If the outer element exists but has no such child, the
            // property is left unchanged.
            XElement projectCurrencyXml = appInfoXml.Element(Names.ProjectCurrency);
            if (projectCurrencyXml != null)
            {
                XElement currencyDefinitionXml = projectCurrencyXml.Element(Names.CurrencyDefinition);
                if (currencyDefinitionXml != null)
                {
                    var properties = new PropertyCollection(currencyDefinitionXml);
                    appInfo.ProjectCurrency = new CurrencyDefinition(properties);
                }
            }

            XElement domainCurrencyXml = appInfoXml.Element(Names.DomainCurrency);
            if (domainCurrencyXml != null)
            {
                XElement currencyDefinitionXml = domainCurrencyXml.Element(Names.CurrencyDefinition);
                if (currencyDefinitionXml != null)
                {
                    var properties = new PropertyCollection(currencyDefinitionXml);
                    appInfo.DomainCurrency = new CurrencyDefinition(properties);
                }
            }

            // Unlike the two currencies above, the CurrencyDefinitions element is wrapped
            // directly, with no intermediate child.
            XElement availableCurrenciesXml = appInfoXml.Element(Names.CurrencyDefinitions);
            if (availableCurrenciesXml != null)
            {
                var properties = new PropertyCollection(availableCurrenciesXml);
                appInfo.AvailableCurrencies = new CurrencyDefinitionCollection(properties);
            }

            availableCurrenciesXml = appInfoXml.Element(Names.CurrencyDefinitions);
            if (availableCurrenciesXml != null)
            {
                var properties = new PropertyCollection(availableCurrenciesXml);
                appInfo.AvailableCurrencies = new CurrencyDefinitionCollection(properties);
            }

            // Rates and rate types are single-level like the available currencies, and the writer
            // adds them straight under the root.
            XElement currencyRatesXml = appInfoXml.Element(Names.CurrencyRates);
            if (currencyRatesXml != null)
            {
                var properties = new PropertyCollection(currencyRatesXml);
                var currencyRates = new CurrencyRateCollection(properties);
                appInfo.CurrencyRates = currencyRates;
            }

            XElement currencyRateTypesXml = appInfoXml.Element(Names.CurrencyRateTypes);
            if (currencyRateTypesXml != null)
            {
                var properties = new PropertyCollection(currencyRateTypesXml);
                var currencyRateTypes = new CurrencyRateTypeCollection(properties);
                appInfo.CurrencyRateTypes = currencyRateTypes;
            }

            var appMobileXml = appInfoXml.Element("App.Mobile");
            if (appMobileXml != null)
            {
                var properties = new PropertyCollection(appMobileXml, "Mobile");
                appInfo.Mobile = new Mobile(properties);
            }

            // Culture and DefaultCulture share CultureLoader. The writer passes an explicit name
            // only for DefaultCulture, so the plain culture relies on CultureLoader's own element
            // name matching Names.Culture.
            XElement cultureXml = appInfoXml.Element(Names.Culture);
            if (cultureXml != null)
            {
                var loader = new CultureLoader();
                var culture = loader.CreateFromXml(cultureXml);

                appInfo.Culture = culture;
            }

            XElement defaultCultureXml = appInfoXml.Element("DefaultCulture");
            if (defaultCultureXml != null)
            {
                var loader = new CultureLoader();
                var culture = loader.CreateFromXml(defaultCultureXml);

                appInfo.DefaultCulture = culture;
            }

            // App.Media is wrapped with no name argument, unlike App.HostedDomains or App.Mobile,
            // although createXml still writes it with CreateXml("App").
            XElement appMediaXml = appInfoXml.Element("App.Media");
            if (appMediaXml != null)
            {
                var properties = new PropertyCollection(appMediaXml);
                appInfo.Media = new Media(properties);
            }

            XElement appFeaturesXml = appInfoXml.Element("App.Features");
            if (appFeaturesXml != null)
            {
                var properties = new PropertyCollection(appFeaturesXml);
                appInfo.Features = new FeatureCollection(properties);
            }

            XElement chronicleInfoXml = appInfoXml.Element("App.ChronicleInfo");
            if (chronicleInfoXml != null)
            {
                var properties = new PropertyCollection(chronicleInfoXml);
                appInfo.ChronicleAppInfo = new ChronicleAppInfo(properties);
            }

            var calendarConfigurationXml = appInfoXml.Element(Names.CalendarConfiguration);
            if (calendarConfigurationXml != null)
            {
                var properties = new PropertyCollection(calendarConfigurationXml);
                appInfo.CalendarConfiguration = new alnevan.galnelio.calendar.CalendarConfiguration(properties);
            }

            // Looked up by the literal DomainContact, while createXml uses Names.DomainContact,
            // which holds the same text. Only the inner ContactInfo element is read, and a
            // DomainContact element without it leaves the property unchanged.
            XElement domainContactXml = appInfoXml.Element("DomainContact");
            if (domainContactXml != null)
            {
                XElement contactInfoXml = domainContactXml.Element("ContactInfo");
                if (contactInfoXml != null)
                {
                    var properties = new PropertyCollection(contactInfoXml);
                    var contactInfo = new ContactInfo(properties);
                    appInfo.DomainContact = contactInfo;
                }
            }
        }

        /// <summary>
        /// Writes appInfo into appInfoXml. Most scalars go first unconditionally. Each section
        /// follows only when it is set, and collection sections only when they also have items.
        /// IsEnabled, AppScope and DataScope are written only when they differ from false or from
        /// their default.
        /// </summary>
        protected override void createXml(AppInfo appInfo, XElement appInfoXml)
        {
            appInfoXml.SetValue(nameof(AppInfo.Name), appInfo.Name);
            appInfoXml.SetValue(nameof(AppInfo.Label), appInfo.Label);
            appInfoXml.SetValue(nameof(AppInfo.Description), appInfo.Description);
            appInfoXml.SetValue(nameof(AppInfo.IsConfigurable), appInfo.IsConfigurable);
            appInfoXml.SetValue(nameof(AppInfo.AppVersion), appInfo.AppVersion);
            appInfoXml.SetValue(nameof(AppInfo.AppVersionLabel), appInfo.AppVersionLabel);
            appInfoXml.SetValue(nameof(AppInfo.Ref), appInfo.Ref);
            appInfoXml.SetValue(nameof(AppInfo.StoreVersion), appInfo.StoreVersion);
            appInfoXml.SetValue(nameof(AppInfo.IsExtended), appInfo.IsExtended);
            appInfoXml.SetValue(nameof(AppInfo.Extensions), appInfo.Extensions);
            appInfoXml.SetValue(nameof(AppInfo.EulaRequired), appInfo.EulaRequired);
            appInfoXml.SetValue(nameof(AppInfo.WorkflowDefaultView), appInfo.WorkflowDefaultView);
            appInfoXml.SetValue(nameof(AppInfo.DomainUserMeetsLicenseRequirements), appInfo.DomainUserMeetsLicenseRequirements);
            appInfoXml.SetValue(nameof(AppInfo.Revisions), appInfo.Revisions);
            appInfoXml.SetValue(Names.IsProjectDirectoryEnforced, appInfo.IsProjectDirectoryEnforced);
            appInfoXml.SetValue(Names.Marker, appInfo.Marker);
            appInfoXml.SetValue(Names.IsDiscussionsEnabled, appInfo.IsDiscussionsEnabled);
            appInfoXml.SetValue(nameof(AppInfo.CreatedDateTime), appInfo.CreatedDateTime);

            // Written only when at least one of the two license lists has entries. A
            // LicenseRequirements with both lists empty is dropped, and after reading back the
            // property keeps whatever value the AppInfo started with.
            if (appInfo.LicenseRequirements != null && (appInfo.LicenseRequirements.AllLicenses.Count > 0 || appInfo.LicenseRequirements.AnyLicenses.Count > 0))
            {
                var loader = new LicenseRequirementLoader();
                appInfoXml.Add(loader.CreateXml(appInfo.LicenseRequirements));
            }

            if (appInfo.EntityDefs != null && appInfo.EntityDefs.Count > 0)
            {
                var loader = new EntityDefLoader();
                XElement entityDefsXml = loader.CreateListXml(appInfo.EntityDefs);
                appInfoXml.Add(entityDefsXml);
            }

            if (appInfo.RequiredEulas != null && appInfo.RequiredEulas.Any())
            {
                var loader = new EulaLoader();
                XElement eulasXml = loader.CreateListXml(appInfo.RequiredEulas);
                appInfoXml.Add(eulasXml);
            }

            if (appInfo.Roles != null && appInfo.Roles.Count > 0)
            {
                var loader = new AppRoleLoader();
                XElement rolesXml = loader.CreateListXml(appInfo.Roles);
                appInfoXml.Add(rolesXml);
            }

            // When IsEnabled is false it is left out, so the value read back is whatever GetBool
            // returns for a missing IsEnabled.
            if (appInfo.IsEnabled)
            {
                appInfoXml.SetValue(nameof(AppInfo.IsEnabled), appInfo.IsEnabled);
            }

            // Stored as the enum name and only when it is not Default. createFromXml supplies
            // Default as the fallback when the value is missing.
            if (appInfo.AppScope != AppScope.Default)
            {
                appInfoXml.SetValue(nameof(AppInfo.AppScope), appInfo.AppScope.ToString());
            }

            if (appInfo.DataScope != DataScope.Default)
            {
                appInfoXml.SetValue(nameof(AppInfo.DataScope), appInfo.DataScope.ToString());
            }

            // AppConfigurationLoader and AppListLoader are given the wrapper names explicitly.
            // These are the same names createFromXml looks up.
            if (appInfo.Configurations != null && appInfo.Configurations.Any())
            {
                var loader = new AppConfigurationLoader();
                appInfoXml.Add(loader.CreateListXml(appInfo.Configurations, "AppConfigurations"));
            }

            appInfoXml.SetValue(nameof(AppInfo.SuppressAtDomainRoot), appInfo.SuppressAtDomainRoot);

            if (appInfo.Lists != null && appInfo.Lists.Any())
            {
                var loader = new AppListLoader();
                appInfoXml.Add(loader.CreateListXml(appInfo.Lists, "AppLists"));
            }

            // The null-conditional gives null when HostedDomains is null, so the == true
            // comparison writes the section only when there is at least one domain.
            if (appInfo.HostedDomains?.Domains().Any() == true)
            {
                XElement hostedDomainsXml = appInfo.HostedDomains.Properties.CreateXml("App");
                appInfoXml.Add(hostedDomainsXml);
            }

            // Ui is written whenever it is set, so an AppUiInfo with no actions, events or scripts
            // still produces an empty Ui element. Its three lists must be non-null because Count
            // is read directly.
            if (appInfo.Ui != null)
            {
                var uiXml = new XElement("Ui");
                if (appInfo.Ui.Actions.Count > 0)
                {
                    var loader = new ActionLoader();
                    var actionsXml = new XElement("Actions");
                    foreach (var action in appInfo.Ui.Actions)
                    {
                        actionsXml.Add(loader.CreateXml(action));
                    }
                    uiXml.Add(actionsXml);
                }

                if (appInfo.Ui.Events.Count > 0)
                {
                    var loader = new EventLoader();
                    var eventsXml = new XElement("Events");
                    foreach (var @event in appInfo.Ui.Events)
                    {
                        eventsXml.Add(loader.CreateXml(@event));
                    }

                    uiXml.Add(eventsXml);
                }

                if (appInfo.Ui.Scripts.Count > 0)
                {
                    var loader = new CompiledScriptLoader();
                    var scriptsXml = new XElement("CompiledScripts");
                    foreach (var script in appInfo.Ui.Scripts)
                    {
                        scriptsXml.Add(loader.CreateXml(script));
                    }
                    uiXml.Add(scriptsXml);
                }

                appInfoXml.Add(uiXml);
            }

            if (appInfo.Statistic != null)
            {
                var loader = new AppStatisticLoader();
                appInfoXml.Add(loader.CreateXml(appInfo.Statistic));
            }

            // KeyedEntitySetLoader picks its own list element name, which must come out as
            // KeyedEntitySets for createFromXml to find it.
            if (appInfo.AppEntities != null && appInfo.AppEntities.Any())
            {
                var loader = new KeyedEntitySetLoader();
                appInfoXml.Add(loader.CreateListXml(appInfo.AppEntities));
            }

            if (appInfo.CostConfiguration != null)
            {
                XElement costConfigXml = appInfo.CostConfiguration.Properties.CreateXml("App");
                appInfoXml.Add(costConfigXml);
            }

            if (appInfo.Mobile != null)
            {
                XElement appMobileXml = appInfo.Mobile.Properties.CreateXml("App");
                appInfoXml.Add(appMobileXml);
            }

            if (appInfo.Hub != null)
            {
                XElement hubInfoXml = appInfo.Hub.Properties.CreateXml();
                appInfoXml.Add(hubInfoXml);
            }

            // Wraps the currency definition in a ProjectCurrency element, matching the two-level
            // shape createFromXml expects. The inner element must come out named
            // CurrencyDefinition to be found again.
            if (appInfo.ProjectCurrency != null)
            {
                var  projectCurrencyXml = new XElement(Names.ProjectCurrency);
                XElement propCurrencyDefinitionXml = appInfo.ProjectCurrency.Properties.CreateXml();
                projectCurrencyXml.Add(propCurrencyDefinitionXml);

                appInfoXml.Add(projectCurrencyXml);
            }

            if (appInfo.DomainCurrency != null)
            {
                var domainCurrencyXml = new XElement(Names.DomainCurrency);
                XElement propCurrencyDefinitionXml = appInfo.DomainCurrency.Properties.CreateXml();
                domainCurrencyXml.Add(propCurrencyDefinitionXml);

                appInfoXml.Add(domainCurrencyXml);
            }

            // AvailableCurrencies, CurrencyRates and CurrencyRateTypes are added directly under
            // the root with no wrapper, matching the single-level reads.
            if (appInfo.AvailableCurrencies != null)
            {
                XElement availableCurrenciesXml = appInfo.AvailableCurrencies.Properties.CreateXml();
                appInfoXml.Add(availableCurrenciesXml);
            }

            if (appInfo.CurrencyRates != null)
            {
                XElement currencyRatesXml = appInfo.CurrencyRates.Properties.CreateXml();
                appInfoXml.Add(currencyRatesXml);
            }

            if (appInfo.CurrencyRateTypes != null)
            {
                XElement properties  = appInfo.CurrencyRateTypes.Properties.CreateXml();
                appInfoXml.Add(properties);
            }

            if (appInfo.Culture != null)
            {
                var loader = new CultureLoader();
                var cultureXml = loader.CreateXml(appInfo.Culture);

                appInfoXml.Add(cultureXml);
            }

            // The explicit DefaultCulture name keeps this element apart from the plain Culture
            // element written just before it, since the reader looks the two up separately.
            if (appInfo.DefaultCulture != null)
            {
                var loader = new CultureLoader();
                var cultureXml = loader.CreateXml(appInfo.DefaultCulture, "DefaultCulture");

                appInfoXml.Add(cultureXml);
            }

            if (appInfo.Media != null)
            {
                var mediaXml = appInfo.Media.Properties.CreateXml("App");
                appInfoXml.Add(mediaXml);
            }

            // Features are written only when the collection has items. An empty FeatureCollection
            // is dropped just like a null one, unlike Media or ChronicleAppInfo, which are written
            // whenever they are set.
            if (appInfo.Features?.Any() == true)
            {
                var featuresXml = appInfo.Features.Properties.CreateXml();
                appInfoXml.Add(featuresXml);
            }

            if (appInfo.ChronicleAppInfo != null)
            {
                var chronicleInfoXml = appInfo.ChronicleAppInfo.Properties.CreateXml("App");
                appInfoXml.Add(chronicleInfoXml);
            }

            if (appInfo.CalendarConfiguration != null)
            {
                var calendarConfigurationXml = appInfo.CalendarConfiguration.Properties.CreateXml();
                appInfoXml.Add(calendarConfigurationXml);
            }

            // Adds a DomainContact wrapper around the ContactInfo properties, matching the
            // DomainContact then ContactInfo path that createFromXml reads.
            var domainContact = appInfo.DomainContact;
            if (domainContact != null)
            {
                var domainContactXml = new XElement(Names.DomainContact);
                XElement contactInfoXml = domainContact.Properties.CreateXml();
                domainContactXml.Add(contactInfoXml);
                appInfoXml.Add(domainContactXml);
            }
        }



    }
}
