/*
 * Converts between an app's resources XML element and a ResourceContainer, in both directions.
 * CreateFromXml looks up each known child element by name and, if it is present, passes it to a
 * loader chosen for that resource kind, then stores the result on the container. CreateXml walks
 * the container's members and appends one child element per member that holds something. Each
 * section stands alone: an absent element leaves the matching member unchanged, and a null or
 * empty member writes nothing. Views, forms, menus, actions, events and entity UI pieces are
 * skipped on load whenever a LegacyLoadSuppressionScope is current on the thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.configuration.loader;
using alnevan.galnelio.entity.data.lookup;
using alnevan.galnelio.apptour;
using alnevan.galnelio.entityflow;
using alnevan.galnelio.eula;
using alnevan.galnelio.guard;
using alnevan.galnelio.portableview;
using alnevan.galnelio.reporting;
using alnevan.galnelio.report;
using alnevan.galnelio.scenario;
using alnevan.galnelio.script;
using alnevan.galnelio.ui;
using alnevan.galnelio.utility;
using alnevan.galnelio.ui.action;
using alnevan.galnelio.workflow;
using alnevan.galnelio.session;
using alnevan.galnelio.entity;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.threading;
using alnevan.galnelio.appresource;
using alnevan.galnelio.ui.loader;
using alnevan.galnelio.inflow.loader;
using alnevan.galnelio.outflow.loader;
using alnevan.galnelio.inflow;
using alnevan.galnelio.outflow;
using alnevan.galnelio.datastore.loader;
using alnevan.galnelio.exchange.loader;
using alnevan.galnelio.scenario.loader;
using alnevan.galnelio.blockscript.loader;


namespace alnevan.galnelio.app.loader
{
    /// <summary>
    /// The only instance state is Session. The two static loaders are shared by every instance, and
    /// every other loader is created fresh inside the method that uses it, so calls keep no loader
    /// state between them.
    /// </summary>
    public class ResourceContainerLoader
    {
        /// <summary>
        /// Set by the constructor and read only when an EntitySetLoader is built, on load and on
        /// save. The constructor stores whatever it is given and does not check it, so a null
        /// session is passed on to that loader as null.
        /// </summary>
        public SessionInstance Session { get; protected set; }

        // Loader Loading BlockScripts and Scenarios
        private static BlockScriptLoader _blockScriptLoader = new BlockScriptLoader();
        /// <summary>
        /// Because it is static, this loader and _blockScriptLoader are shared across all
        /// ResourceContainerLoader instances and all threads. Any state their list calls keep is
        /// therefore shared as well, unlike the loaders created per call below.
        /// </summary>
        private static ScenarioLoader _scenarioLoader = new ScenarioLoader();

        /// <summary>
        /// No other setup happens here. Loading and saving each take the container as an argument,
        /// so one loader can serve several containers that belong to the same session.
        /// </summary>
        public ResourceContainerLoader(SessionInstance session)
        {
            Session = session;
        }

        /// <summary>
        /// Fills a container the caller has already created instead of building a new one. Most
        /// sections assign a new collection and so replace what the container held.
        /// AppConfigurations, EntitySets, BlockScripts, Scenarios and AppLists are appended to with
        /// Add or AddRange instead. Those collections must already be non-null, and a second call
        /// on the same container adds newly loaded items again rather than clearing first. Legacy
        /// reports and data sources go in through AddReport and AddDataSource.
        /// </summary>
        public void CreateFromXml(XElement resourcesXML, ResourceContainer resourceContainer)
        {
            //
            //  is the app protected? ...grab it's settings
            //
            resourceContainer.IsProtected = resourcesXML.GetBool("IsProtected");
            //
            //  app config...to be deprecated
            //
            AppConfigurationLoader loader = new AppConfigurationLoader();
            // The plural wrapper takes precedence. When AppConfigurations exists, its
            // AppConfiguration children are loaded and a lone AppConfiguration directly under the
            // root is never examined. For example, a root with an empty AppConfigurations wrapper
            // plus a separate AppConfiguration child adds nothing.
            XElement appConfigsXml = resourcesXML.Element("AppConfigurations");
            if (appConfigsXml != null)
                foreach (var appConfigXml in appConfigsXml.Elements("AppConfiguration"))
                {
                    // The same AppConfigurationLoader instance is reused for every child. Each
                    // result is appended to the container's existing list, in document order.
                    resourceContainer.AppConfigurations.Add(loader.CreateFromXml(appConfigXml));
                }
            else
            {
                // This is the form with no wrapper: at most one AppConfiguration directly under
                // the root. If neither form is present, AppConfigurations keeps whatever it held
                // before the call.
                XElement appConfigXml = resourcesXML.Element("AppConfiguration");
                if (appConfigXml != null) resourceContainer.AppConfigurations.Add(loader.CreateFromXml(appConfigXml));
            }

            // legacy flows
            XElement appFlowsXml = resourcesXML.Element("AppFlows");
            // If AppFlows is absent, the container's AppFlows stays as it was. If it is present,
            // AppFlows is replaced by a list built with ToList, so the stored value does not
            // depend on the loader's sequence being enumerated again.
            if (appFlowsXml != null)
            {
                AppFlowLoader appFlowLoader = new AppFlowLoader();
                resourceContainer.AppFlows = appFlowLoader.CreateListFromXml(appFlowsXml).ToList();
            }

            //
            //  attribute templates
            //
            XElement attrTmpltsXml = resourcesXML.Element("AttributeTemplates");
            // The sections from here follow one pattern: a single wrapper element found by name, a
            // new generic loader for the resource type, and an assignment that replaces the
            // container's collection. Only the first element with the name is read, because
            // Element returns the first match.
            if (attrTmpltsXml != null)
            {
                AppResourceCollectionLoader<AttributeTemplate> attrTmpltLoader =
                    new AppResourceCollectionLoader<AttributeTemplate>();
                resourceContainer.AttributeTemplates = attrTmpltLoader.CreateFromXml(attrTmpltsXml);
            }

            //
            //  tour topics
            //
            XElement tpcsXml = resourcesXML.Element("Topics");
            if (tpcsXml != null)
            {
                AppResourceCollectionLoader<Topic> topicLoader = new AppResourceCollectionLoader<Topic>();
                resourceContainer.Topics = topicLoader.CreateFromXml(tpcsXml);
            }

            //
            //  apps
            //
            XElement appsXml = resourcesXML.Element("Apps");
            if (appsXml != null)
            {
                // Apps and AppGroups use the same generic loader with different resource types.
                // Their element names, Apps and AppGroups, are the names the generic loader is
                // also asked to write on save.
                AppResourceCollectionLoader<AppRef> appLoader = new AppResourceCollectionLoader<AppRef>();
                resourceContainer.Apps = appLoader.CreateFromXml(appsXml);
            }
            //
            //  Groups
            //
            XElement groupsXml = resourcesXML.Element("AppGroups");
            if (groupsXml != null)
            {
                AppResourceCollectionLoader<AppGroup> groupLoader = new AppResourceCollectionLoader<AppGroup>();
                resourceContainer.AppGroups = groupLoader.CreateFromXml(groupsXml);
            }
            //
            //  cultures
            //
            XElement cultrsXml = resourcesXML.Element("Cultures");
            if (cultrsXml != null)
            {
                alnevan.galnelio.culture.loader.CultureLoader cultureLoader = new alnevan.galnelio.culture.loader.CultureLoader();
                // Cultures come back as one object from a dedicated list loader. On save,
                // emptiness is tested on that object's inner Cultures collection rather than on
                // the object itself.
                resourceContainer.Cultures = cultureLoader.CreateListFromXml(cultrsXml);
            }
            //
            // reports
            //
            XElement app_reportsXml = resourcesXML.Element("App.Reports");
            // This is the property-backed report form. The App.Reports element is read as a
            // property collection under the name Reports and turned into a ReportCollection. That
            // collection is stamped below, then handed to the container.
            if (app_reportsXml != null)
            {
                var rpts = new ReportCollection(new alnevan.galnelio.property.PropertyCollection(app_reportsXml, "Reports"));
                foreach (var rpt in rpts)
                {
                    // Each report is stamped with the container's Name as it stands at this
                    // moment. Name should therefore already be set when this method runs, or the
                    // reports carry whatever Name holds now.
                    rpt.AppName(resourceContainer.Name);

                    // Only a LegacyReport has an inner Report to take a type from; every other
                    // report gets 0. For example, a LegacyReport whose inner Report has Type 2
                    // keeps 2, while a report of any other class is set to 0.
                    var rptType = rpt is LegacyReport ? (
                        (LegacyReport)rpt
                        ).Report().Type : 0;
                    rpt.Type(rptType);
                }

                // This call comes after the loop, so the container receives reports that already
                // carry their AppName and Type.
                resourceContainer.Reports(rpts);
            }

            // This is the older report form. Each Report loaded from the Reports element is
            // wrapped in a LegacyReport that carries its name, its type and the container's Name,
            // then added one at a time. Because this runs after the App.Reports block, these
            // wrappers are added after any App.Reports collection has been handed to the
            // container.
            XElement reportsXml = resourcesXML.Element("Reports");
            if (reportsXml != null)
            {
                AppResourceCollectionLoader<Report> reportLoader = new AppResourceCollectionLoader<Report>();
                var rpts = reportLoader.CreateFromXml(reportsXml);
                foreach (var rpt in rpts)
                {
                    // A new wrapper is made for every loaded report, so each wrapper holds exactly
                    // one Report. That is the inner Report the App.Reports branch above reads a
                    // type from.
                    var lr = new LegacyReport();

                    lr.Name(rpt.Name);
                    lr.Report(rpt);
                    lr.AppName(resourceContainer.Name);
                    lr.Type(rpt.Type);
                    resourceContainer.AddReport(lr);
                }
            }

            //
            //  datasources
            //
            XElement dataSourcesXml = resourcesXML.Element("App.DataSources");
            // Data sources use the same split as reports. App.DataSources is read as a property
            // collection named DataSources and handed to the container whole.
            if (dataSourcesXml != null)
            {
                var ds = new alnevan.galnelio.datasource.DataSourceCollection(new alnevan.galnelio.property.PropertyCollection(dataSourcesXml, "DataSources"));
                resourceContainer.DataSources(ds);
            }

            XElement dataSrcsXml = resourcesXML.Element("DataSources");
            // Each older DataSources entry is wrapped in a LegacyDataSource that keeps the name
            // and the loaded object. Unlike legacy reports, the wrapper gets no app name or type.
            if (dataSrcsXml != null)
            {
                AppResourceCollectionLoader<alnevan.galnelio.data.DataSource> dataSourceLoader = new AppResourceCollectionLoader<alnevan.galnelio.data.DataSource>();
                var dataSources = dataSourceLoader.CreateFromXml(dataSrcsXml);
                foreach (var dataSource in dataSources)
                {
                    var lds = new alnevan.galnelio.datasource.LegacyDataSource();
                    lds.Name(dataSource.Name);
                    lds.DataSource(dataSource);
                    resourceContainer.AddDataSource(lds);
                }
            }

            //
            //  entity defs
            //
            XElement entDefsXml = resourcesXML.Element("EntityDefs");
            if (entDefsXml != null)
            {
                AppResourceCollectionLoader<EntityDef> entDefLoader = new AppResourceCollectionLoader<EntityDef>();
                resourceContainer.EntityDefs = entDefLoader.CreateFromXml(entDefsXml);
            }

            //
            //  entity transform
            //
            XElement entTfms = resourcesXML.Element("EntityTransforms");
            if (entTfms != null)
            {
                AppResourceCollectionLoader<EntityTransform> entTfmLoader = new AppResourceCollectionLoader<EntityTransform>();
                resourceContainer.EntityTransforms = entTfmLoader.CreateFromXml(entTfms);
            }

            //
            // guards
            //
            XElement grdsXml = resourcesXML.Element("Guards");
            if (grdsXml != null)
            {
                AppResourceCollectionLoader<Guard> guardLoader = new AppResourceCollectionLoader<Guard>();
                resourceContainer.Guards = guardLoader.CreateFromXml(grdsXml);
            }

            //
            //  images
            //
            XElement imgsXml = resourcesXML.Element("Images");
            if (imgsXml != null)
            {
                AppResourceCollectionLoader<ImageFile> imageLoader = new AppResourceCollectionLoader<ImageFile>();
                resourceContainer.Images = imageLoader.CreateFromXml(imgsXml);
            }
            //
            //  lookup lists
            //
            XElement LklstTxml = resourcesXML.Element("LookupLists");
            if (LklstTxml != null)
            {
                AppResourceCollectionLoader<LookupList> lookupLoader = new AppResourceCollectionLoader<LookupList>();
                resourceContainer.LookupLists = lookupLoader.CreateFromXml(LklstTxml);
            }
            //
            //  data tags
            //
            XElement dataTagsTxml = resourcesXML.Element("DataTags");
            if (dataTagsTxml != null)
            {
                AppResourceCollectionLoader<DataTag> dataTagLoader = new AppResourceCollectionLoader<DataTag>();
                resourceContainer.DataTags = dataTagLoader.CreateFromXml(dataTagsTxml);
            }
            //
            //  control templates
            //
            XElement ctrlTmpltsXml = resourcesXML.Element("ControlTemplates");
            if (ctrlTmpltsXml != null)
            {
                AppResourceCollectionLoader<ControlTemplate> ctrlTmpltLoader =
                    new AppResourceCollectionLoader<ControlTemplate>();
                resourceContainer.ControlTemplates = ctrlTmpltLoader.CreateFromXml(ctrlTmpltsXml);
            }
            //
            //  legacy portable view templates, will be removed
            //
            XElement pvTmpltsXml = resourcesXML.Element("PortableViewTemplates");
            // The legacy portable view sections sit outside the suppression check further down, so
            // they load whether or not a LegacyLoadSuppressionScope is current.
            if (pvTmpltsXml != null)
            {
                AppResourceCollectionLoader<PortableViewTemplate> pvTmpltLoader = new AppResourceCollectionLoader<PortableViewTemplate>();
                resourceContainer.PortableViewTemplates = pvTmpltLoader.CreateFromXml(pvTmpltsXml);
            }
            //
            //  legacy portable view template parts, will be removed
            //
            XElement pvTpltPartsXml = resourcesXML.Element("PortableViewTemplateParts");
            if (pvTpltPartsXml != null)
            {
                AppResourceCollectionLoader<PortableViewTemplatePart> pvTpltPartLoader = new AppResourceCollectionLoader<PortableViewTemplatePart>();
                resourceContainer.PortableViewTemplateParts = pvTpltPartLoader.CreateFromXml(pvTpltPartsXml);
            }
            //
            //  styles
            //
            XElement styles = resourcesXML.Element("Styles");
            if (styles != null)
            {
                AppResourceCollectionLoader<Style> styleLoader = new AppResourceCollectionLoader<Style>();
                resourceContainer.Styles = styleLoader.CreateFromXml(styles);
            }
            //
            //  workflows
            //
            XElement wrkflwsXml = resourcesXML.Element("WorkflowDefs");
            // WorkflowDefs is also outside the suppression check. Only WorkflowForms, which comes
            // later, is gated.
            if (wrkflwsXml != null)
            {
                AppResourceCollectionLoader<WorkflowDef> wrkflwLoader = new AppResourceCollectionLoader<WorkflowDef>();
                resourceContainer.WorkflowDefs = wrkflwLoader.CreateFromXml(wrkflwsXml);
            }

            // When a LegacyLoadSuppressionScope is current on this thread, the eight sections
            // inside are skipped and their container members keep their prior values. Scripts,
            // Eulas, portable views and every section after them load either way. The scope is
            // checked once, here, so the decision applies to all eight sections together.
            if (ThreadContext<LegacyLoadSuppressionScope>.Current == null)
            {
                //
                //  views
                //
                XElement viewsXml = resourcesXML.Element("Views");
                if (viewsXml != null)
                {
                    // Views use a dedicated ViewCollectionLoader rather than the generic resource
                    // loader, and CreateXml writes them back through the same class.
                    ViewCollectionLoader viewLoader = new ViewCollectionLoader();
                    resourceContainer.Views = viewLoader.CreateFromXml(viewsXml);
                }
                //
                //  workflow forms
                //
                XElement wrkflwFrmsXml = resourcesXML.Element("WorkflowForms");
                if (wrkflwFrmsXml != null)
                {
                    AppResourceCollectionLoader<WorkflowForm> wrkflwFrmLoader = new AppResourceCollectionLoader<WorkflowForm>();
                    resourceContainer.WorkflowForms = wrkflwFrmLoader.CreateFromXml(wrkflwFrmsXml);
                }
                //
                //  menus
                //
                XElement mnusXml = resourcesXML.Element("Menus");
                if (mnusXml != null)
                {
                    AppResourceCollectionLoader<Menu> menuLoader = new AppResourceCollectionLoader<Menu>();
                    resourceContainer.Menus = menuLoader.CreateFromXml(mnusXml);
                }
                //
                //  actions
                //
                IEnumerable<XElement> actsXml = resourcesXML.Elements("Actions");
                // Unlike the sections above, this one and the four after it use Elements. Every
                // sibling element with the name is passed to the loader in turn, and the Any check
                // avoids creating a loader when there are none.
                if (actsXml.Any())
                {
                    AppResourceCollectionLoader<alnevan.galnelio.ui.action.Action> actionLoader =
                        new AppResourceCollectionLoader<alnevan.galnelio.ui.action.Action>();
                    foreach (XElement aXml in actsXml)
                        resourceContainer.Actions = actionLoader.CreateFromXml(aXml);
                }
                //
                //  events
                //
                IEnumerable<XElement> evtsXml = resourcesXML.Elements("Events");
                if (evtsXml.Any())
                {
                    AppResourceCollectionLoader<alnevan.galnelio.ui.Event> eventLoader = new AppResourceCollectionLoader<alnevan.galnelio.ui.Event>();
                    foreach (XElement eXml in evtsXml)
                        resourceContainer.Events = eventLoader.CreateFromXml(eXml);
                }
                //
                //  entity views
                //
                IEnumerable<XElement> entVwsXml = resourcesXML.Elements("EntityViews");
                if (entVwsXml.Any())
                {
                    AppResourceCollectionLoader<EntityView> entVwLoader = new AppResourceCollectionLoader<EntityView>();
                    foreach (var entVwXml in entVwsXml)
                        resourceContainer.EntityViews = entVwLoader.CreateFromXml(entVwXml);
                }
                //
                //  entity actions
                //
                IEnumerable<XElement> entAsXml = resourcesXML.Elements("EntityActions");
                if (entAsXml.Any())
                {
                    AppResourceCollectionLoader<EntityAction> entALoader = new AppResourceCollectionLoader<EntityAction>();
                    foreach (var entAXml in entAsXml)
                        resourceContainer.EntityActions = entALoader.CreateFromXml(entAXml);
                }
                //
                //  entity action lists
                //
                IEnumerable<XElement> entAlsXml = resourcesXML.Elements("EntityActionLists");
                if (entAlsXml.Any())
                {
                    AppResourceCollectionLoader<EntityActionList> entAlLoader = new AppResourceCollectionLoader<EntityActionList>();
                    foreach (var entAlXml in entAlsXml)
                        resourceContainer.EntityActionLists = entAlLoader.CreateFromXml(entAlXml);
                }
            }

            //
            //  scripts
            //
            XElement scriptsXml = resourcesXML.Element("Scripts");
            // This is back outside the suppression check, so scripts load in every case.
            if (scriptsXml != null)
            {
                AppResourceCollectionLoader<Script> scriptLoader = new AppResourceCollectionLoader<Script>();
                resourceContainer.Scripts = scriptLoader.CreateFromXml(scriptsXml);
            }
            //
            //  Eulas
            //
            XElement eulsXml = resourcesXML.Element("Eulas");
            if (eulsXml != null)
            {
                AppResourceCollectionLoader<Eula> eulaLoader = new AppResourceCollectionLoader<Eula>();
                resourceContainer.Eulas = eulaLoader.CreateFromXml(eulsXml);
            }
            //
            //  portable views
            //
            XElement pvsXml = resourcesXML.Element("PortableViews");
            if (pvsXml != null)
            {
                AppResourceCollectionLoader<PortableView> pvLoader =
                    new AppResourceCollectionLoader<PortableView>();
                resourceContainer.PortableViews = pvLoader.CreateFromXml(pvsXml);
            }
            //
            //  entity flows
            //
            XElement effsXml = resourcesXML.Element("EntityFlows");
            if (effsXml != null)
            {
                AppResourceCollectionLoader<EntityFlow> effLoader = new AppResourceCollectionLoader<EntityFlow>();
                resourceContainer.EntityFlows = effLoader.CreateFromXml(effsXml);
            }
            //
            //  entitysets
            //
            XElement eSetsXml = resourcesXML.Element("EntitySets");
            if (eSetsXml != null)
            {
                // This is the only loader built with the session. Only children named EntitySet
                // are read; each loaded set is appended to the container's existing EntitySets,
                // which must be non-null. Children with any other name are ignored.
                EntitySetLoader eSetLoader = new EntitySetLoader(this.Session);
                foreach (var eSetXml in eSetsXml.Elements("EntitySet"))
                {
                    EntitySet eSet = eSetLoader.CreateFromXml(eSetXml);
                    resourceContainer.EntitySets.Add(eSet);
                }
            }
            //
            //  SelectTemplates
            //
            XElement selectTemplatesXml = resourcesXML.Element("SelectTemplates");
            if (selectTemplatesXml != null)
            {
                alnevan.galnelio.data.loader.SelectTemplateLoader selectTemplateLoader = new alnevan.galnelio.data.loader.SelectTemplateLoader();
                // The result is materialized with ToList and assigned, so any earlier
                // SelectTemplates on the container are replaced rather than merged.
                resourceContainer.SelectTemplates = selectTemplateLoader.CreateListFromXml(selectTemplatesXml).ToList();
            }
            //
            //  BlockScripts
            //
            XElement blockScriptsXml = resourcesXML.Element("BlockScripts");
            if (blockScriptsXml != null)
            {
                // This uses the shared static loader and appends with AddRange, so block scripts
                // already on the container are kept and BlockScripts must be non-null.
                resourceContainer.BlockScripts.AddRange(_blockScriptLoader.CreateListFromXml(blockScriptsXml));
            }
            //
            //  Scenarios
            //
            XElement scenariosXml = resourcesXML.Element("Scenarios");
            if (scenariosXml != null)
            {
                // Scenarios are handled the same way as block scripts: the shared static loader,
                // and AddRange onto an existing, non-null collection.
                resourceContainer.Scenarios.AddRange(_scenarioLoader.CreateListFromXml(scenariosXml));
            }
            //
            //  AppLists
            //
            XElement appListsXml = resourcesXML.Element("AppLists");
            if (appListsXml != null)
            {
                alnevan.galnelio.applist.loader.AppListLoader appListLoader = new alnevan.galnelio.applist.loader.AppListLoader();
                // Only AppList children are read, each through the same AppListLoader instance,
                // and each result is appended to the existing AppLists.
                foreach (var appListXml in appListsXml.Elements("AppList"))
                {
                    resourceContainer.AppLists.Add(appListLoader.CreateFromXml(appListXml));
                }
            }
            // 
            // Capabilities
            //
            XElement capabilitiesXml = resourcesXML.Element("Capabilities");
            if (capabilitiesXml != null)
            {
                alnevan.galnelio.capability.loader.CapabilityLoader capabilityLoader = new alnevan.galnelio.capability.loader.CapabilityLoader();
                // Capabilities, InflowDefs and OutflowDefs are each materialized with ToList and
                // assigned, replacing earlier values.
                resourceContainer.Capabilities = capabilityLoader.CreateListFromXml(capabilitiesXml).ToList();
            }
            // 
            // Inflow Definition
            //
            XElement inflowDefsXml = resourcesXML.Element("InflowDefs");
            if (inflowDefsXml != null)
            {
                InflowDefLoader inflowDefLoader = new InflowDefLoader();
                resourceContainer.InflowDefs = inflowDefLoader.CreateListFromXml(inflowDefsXml).ToList();
            }

            //
            // Outflow Definition
            //
            XElement outflowDefsXml = resourcesXML.Element("OutflowDefs");
            if (outflowDefsXml != null)
            {
                OutflowDefLoader outflowDefLoader = new OutflowDefLoader();
                resourceContainer.OutflowDefs = outflowDefLoader.CreateListFromXml(outflowDefsXml).ToList();
            }
            //
            // DataStore
            //
            XElement dataStoreXml = resourcesXML.Element("DataStore");
            if (dataStoreXml != null)
            {
                DataStoreLoader dataStoreLoader = new DataStoreLoader();
                // DataStore and Exchange are single objects rather than collections, so each is
                // built from one element and assigned directly.
                resourceContainer.DataStore = dataStoreLoader.CreateFromXml(dataStoreXml);
            }
            //
            // Exchange
            //
            XElement exchangeXml = resourcesXML.Element("Exchange");
            if (exchangeXml != null)
            {
                ExchangeLoader exchangeLoader = new ExchangeLoader();
                resourceContainer.Exchange = exchangeLoader.CreateFromXml(exchangeXml);
            }
        }

        /// <summary>
        /// Appends to an element the caller supplies and never clears it. Calling this on an
        /// element that already has these children adds the sections a second time. The write order
        /// differs from the read order, which does not matter for loading because CreateFromXml
        /// finds each section by element name. The suppression scope plays no part here, so views
        /// and the other UI sections are written whenever they hold items.
        /// </summary>
        public void CreateXml(ResourceContainer resourceContainer, XElement resourcesXml)
        {
            //
            //  Is the app protected?
            //
            resourcesXml.SetValue("IsProtected", resourceContainer.IsProtected);
            //
            //  app config
            //
            if (resourceContainer.AppConfigurations != null)
            {
                // AppConfigurations gets only a null check, not an Any check, so CreateListXml is
                // called even for an empty list. The wrapper name passed is the plural form that
                // CreateFromXml looks for first.
                AppConfigurationLoader loader = new AppConfigurationLoader();
                resourcesXml.Add(loader.CreateListXml(resourceContainer.AppConfigurations, "AppConfigurations"));
            }

            // legacy flows
            if (resourceContainer.AppFlows != null && resourceContainer.AppFlows.Any())
            {
                AppFlowLoader loader = new AppFlowLoader();
                resourcesXml.Add(loader.CreateListXml(resourceContainer.AppFlows));
            }

            //
            //  attribute templates
            //
            if (resourceContainer.AttributeTemplates != null && resourceContainer.AttributeTemplates.Any())
            {
                AppResourceCollectionLoader<AttributeTemplate> loader = new AppResourceCollectionLoader<AttributeTemplate>();
                // From here, each collection section is skipped when it is null or empty, so its
                // loader is never called with nothing to write.
                resourcesXml.Add(loader.CreateXml(resourceContainer.AttributeTemplates));
            }
            //
            //  tour topics
            //
            if (resourceContainer.Topics != null && resourceContainer.Topics.Any())
            {
                AppResourceCollectionLoader<Topic> loader = new AppResourceCollectionLoader<Topic>();
                resourcesXml.Add(loader.CreateXml(resourceContainer.Topics));
            }
            //
            //  apps
            //
            if (resourceContainer.Apps != null && resourceContainer.Apps.Any())
            {
                AppResourceCollectionLoader<AppRef> loader = new AppResourceCollectionLoader<AppRef>();
                resourcesXml.Add(loader.CreateXml(resourceContainer.Apps));
            }
            //
            //  Groups
            //
            if (resourceContainer.AppGroups != null && resourceContainer.AppGroups.Any())
            {
                AppResourceCollectionLoader<AppGroup> loader = new AppResourceCollectionLoader<AppGroup>();
                resourcesXml.Add(loader.CreateXml(resourceContainer.AppGroups));
            }
            //
            //  cultures
            //
            if (resourceContainer.Cultures != null && resourceContainer.Cultures.Cultures.Any())
            {
                alnevan.galnelio.culture.loader.CultureLoader loader = new alnevan.galnelio.culture.loader.CultureLoader();
                // Emptiness is tested on the inner Cultures collection, matching the single object
                // that CreateFromXml assigned.
                resourcesXml.Add(loader.CreateListXml(resourceContainer.Cultures));
            }
            //
            //  data tags
            //
            if (resourceContainer.DataTags != null && resourceContainer.DataTags.Any())
            {
                AppResourceCollectionLoader<DataTag> loader = new AppResourceCollectionLoader<DataTag>();
                resourcesXml.Add(loader.CreateXml(resourceContainer.DataTags));
            }
            //
            //  data sources
            //
            if (resourceContainer._dataSources?.Any() == true)
            {
                // Data sources are written from the property collection behind _dataSources with
                // the prefix App, not through a resource loader, and no separate DataSources
                // element is written here. If _dataSources is null, null compared with true is
                // false, so the section is skipped.
                XElement appdataSourcesXml = resourceContainer._dataSources.Properties.CreateXml("App");
                resourcesXml.Add(appdataSourcesXml);
            }
            //
            //  entity defs
            //
            if (resourceContainer.EntityDefs != null && resourceContainer.EntityDefs.Any())
            {
                AppResourceCollectionLoader<EntityDef> loader = new AppResourceCollectionLoader<EntityDef>();
                resourcesXml.Add(loader.CreateXml(resourceContainer.EntityDefs));
            }
            //
            //  entity transforms
            //
            if (resourceContainer.EntityTransforms != null && resourceContainer.EntityTransforms.Any())
            {
                AppResourceCollectionLoader<EntityTransform> loader = new AppResourceCollectionLoader<EntityTransform>();
                resourcesXml.Add(loader.CreateXml(resourceContainer.EntityTransforms));
            }
            //
            //  Eulas
            //
            if (resourceContainer.Eulas != null && resourceContainer.Eulas.Any())
            {
                AppResourceCollectionLoader<Eula> loader = new AppResourceCollectionLoader<Eula>();
                resourcesXml.Add(loader.CreateXml(resourceContainer.Eulas));
            }
            //
            //  reports
            //
            if (resourceContainer._reports?.Any() == true)
            {
                // Reports follow the same pattern as data sources: the _reports property
                // collection is written with the prefix App, and no separate Reports element is
                // produced by this method.
                XElement appReportsXml = resourceContainer._reports.Properties.CreateXml("App");
                resourcesXml.Add(appReportsXml);
            }
            //
            //  guards
            //
            if (resourceContainer.Guards != null && resourceContainer.Guards.Any())
            {
                AppResourceCollectionLoader<Guard> loader = new AppResourceCollectionLoader<Guard>();
                resourcesXml.Add(loader.CreateXml(resourceContainer.Guards));
            }
            //
            //  images
            //
            if (resourceContainer.Images != null && resourceContainer.Images.Any())
            {
                AppResourceCollectionLoader<ImageFile> loader = new AppResourceCollectionLoader<ImageFile>();
                resourcesXml.Add(loader.CreateXml(resourceContainer.Images));
            }
            //
            //  lookup lists
            //
            if (resourceContainer.LookupLists != null && resourceContainer.LookupLists.Any())
            {
                AppResourceCollectionLoader<LookupList> loader = new AppResourceCollectionLoader<LookupList>();
                resourcesXml.Add(loader.CreateXml(resourceContainer.LookupLists));
            }
            //
            //  control templates
            //
            if (resourceContainer.ControlTemplates != null && resourceContainer.ControlTemplates.Any())
            {
                AppResourceCollectionLoader<ControlTemplate> loader = new AppResourceCollectionLoader<ControlTemplate>();
                resourcesXml.Add(loader.CreateXml(resourceContainer.ControlTemplates));
            }
            //
            //  legacy portable view templates, will be removed
            //
            if (resourceContainer.PortableViewTemplates != null && resourceContainer.PortableViewTemplates.Any())
            {
                AppResourceCollectionLoader<PortableViewTemplate> loader = new AppResourceCollectionLoader<PortableViewTemplate>();
                resourcesXml.Add(loader.CreateXml(resourceContainer.PortableViewTemplates));
            }
            //
            //  legacy portable view template parts, will be removed
            //
            if (resourceContainer.PortableViewTemplateParts != null && resourceContainer.PortableViewTemplateParts.Any())
            {
                AppResourceCollectionLoader<PortableViewTemplatePart> loader = new AppResourceCollectionLoader<PortableViewTemplatePart>();
                resourcesXml.Add(loader.CreateXml(resourceContainer.PortableViewTemplateParts));
            }
            //
            //  styles
            //
            if (resourceContainer.Styles != null && resourceContainer.Styles.Any())
            {
                AppResourceCollectionLoader<Style> loader = new AppResourceCollectionLoader<Style>();
                resourcesXml.Add(loader.CreateXml(resourceContainer.Styles));
            }
            //
            //  views
            //
            if (resourceContainer.Views != null && resourceContainer.Views.Any())
            {
                ViewCollectionLoader loader = new ViewCollectionLoader();
                // Views are written with the same dedicated loader class used to read them.
                resourcesXml.Add(loader.CreateXml(resourceContainer.Views));
            }
            //
            //  workflows
            //
            if (resourceContainer.WorkflowDefs != null && resourceContainer.WorkflowDefs.Any())
            {
                AppResourceCollectionLoader<WorkflowDef> loader = new AppResourceCollectionLoader<WorkflowDef>();
                resourcesXml.Add(loader.CreateXml(resourceContainer.WorkflowDefs));
            }
            //
            //  workflow forms
            //
            if (resourceContainer.WorkflowForms != null && resourceContainer.WorkflowForms.Any())
            {
                AppResourceCollectionLoader<WorkflowForm> loader = new AppResourceCollectionLoader<WorkflowForm>();
                resourcesXml.Add(loader.CreateXml(resourceContainer.WorkflowForms));
            }
            //
            //  menus
            //
            if (resourceContainer.Menus != null && resourceContainer.Menus.Any())
            {
                AppResourceCollectionLoader<Menu> loader = new AppResourceCollectionLoader<Menu>();
                resourcesXml.Add(loader.CreateXml(resourceContainer.Menus));
            }
            //
            //  actions
            //
            if (resourceContainer.Actions != null && resourceContainer.Actions.Any())
            {
                AppResourceCollectionLoader<alnevan.galnelio.ui.action.Action> loader =
                    new AppResourceCollectionLoader<alnevan.galnelio.ui.action.Action>();
                resourcesXml.Add(loader.CreateXml(resourceContainer.Actions));
            }
            //
            //  events
            //
            if (resourceContainer.Events != null && resourceContainer.Events.Any())
            {
                AppResourceCollectionLoader<alnevan.galnelio.ui.Event> loader = new AppResourceCollectionLoader<alnevan.galnelio.ui.Event>();
                resourcesXml.Add(loader.CreateXml(resourceContainer.Events));
            }
            //
            //  entity views
            //
            if (resourceContainer.EntityViews != null && resourceContainer.EntityViews.Any())
            {
                AppResourceCollectionLoader<EntityView> loader = new AppResourceCollectionLoader<EntityView>();
                resourcesXml.Add(loader.CreateXml(resourceContainer.EntityViews));
            }
            //
            //  entity actions
            //
            if (resourceContainer.EntityActions != null && resourceContainer.EntityActions.Any())
            {
                AppResourceCollectionLoader<EntityAction> loader = new AppResourceCollectionLoader<EntityAction>();
                resourcesXml.Add(loader.CreateXml(resourceContainer.EntityActions));
            }
            //
            //  entity action lists
            //
            if (resourceContainer.EntityActionLists != null && resourceContainer.EntityActionLists.Any())
            {
                AppResourceCollectionLoader<EntityActionList> loader = new AppResourceCollectionLoader<EntityActionList>();
                resourcesXml.Add(loader.CreateXml(resourceContainer.EntityActionLists));
            }
            //
            //  scripts
            //
            if (resourceContainer.Scripts != null && resourceContainer.Scripts.Any())
            {
                AppResourceCollectionLoader<Script> loader = new AppResourceCollectionLoader<Script>();
                resourcesXml.Add(loader.CreateXml(resourceContainer.Scripts));
            }
            //
            //  entity flows
            //
            if (resourceContainer.EntityFlows != null && resourceContainer.EntityFlows.Any())
            {
                AppResourceCollectionLoader<EntityFlow> loader = new AppResourceCollectionLoader<EntityFlow>();
                resourcesXml.Add(loader.CreateXml(resourceContainer.EntityFlows));
            }
            //
            //  portable views
            //
            if (resourceContainer.PortableViews != null && resourceContainer.PortableViews.Any())
            {
                AppResourceCollectionLoader<PortableView> loader =
                    new AppResourceCollectionLoader<PortableView>();
                resourcesXml.Add(loader.CreateXml(resourceContainer.PortableViews));
            }
            //
            //  entitysets
            //
            if (resourceContainer.EntitySets != null && resourceContainer.EntitySets.Any())
            {
                EntitySetLoader loader = new EntitySetLoader(this.Session);
                // EntitySetLoader handles one set at a time, so the EntitySets wrapper is built
                // here and each set's XML is added to it. The wrapper is added only after all the
                // sets are in it.
                XElement xML = new XElement("EntitySets");
                foreach (EntitySet eSet in resourceContainer.EntitySets)
                    xML.Add(loader.CreateXml(eSet));
                resourcesXml.Add(xML);
            }
            //
            //  SelectTemplates
            //
            if (resourceContainer.SelectTemplates != null && resourceContainer.SelectTemplates.Count > 0)
            {
                alnevan.galnelio.data.loader.SelectTemplateLoader loader = new alnevan.galnelio.data.loader.SelectTemplateLoader();
                // Count greater than zero is the same emptiness test the other sections make with
                // Any. The wrapper name matches the one CreateFromXml reads.
                XElement xML = loader.CreateListXml(resourceContainer.SelectTemplates, "SelectTemplates");
                resourcesXml.Add(xML);
            }
            //
            //  BlockScripts
            //
            if (resourceContainer.BlockScripts != null && resourceContainer.BlockScripts.Any())
            {
                // These use the static loaders shared with the load path.
                resourcesXml.Add(_blockScriptLoader.CreateListXml(resourceContainer.BlockScripts));
            }
            //
            //  Scenarios
            //
            if (resourceContainer.Scenarios != null && resourceContainer.Scenarios.Any())
            {
                resourcesXml.Add(_scenarioLoader.CreateListXml(resourceContainer.Scenarios));
            }
            //
            //  AppLists
            //
            if (resourceContainer.AppLists != null && resourceContainer.AppLists.Any())
            {
                alnevan.galnelio.applist.loader.AppListLoader loader = new alnevan.galnelio.applist.loader.AppListLoader();
                // The wrapper name AppLists matches the element CreateFromXml looks for. On load
                // only AppList children under it are read.
                resourcesXml.Add(loader.CreateListXml(resourceContainer.AppLists, "AppLists"));
            }
            //
            // Capabilities
            //
            if (resourceContainer.Capabilities != null && resourceContainer.Capabilities.Any())
            {
                alnevan.galnelio.capability.loader.CapabilityLoader loader = new alnevan.galnelio.capability.loader.CapabilityLoader();
                resourcesXml.Add(loader.CreateListXml(resourceContainer.Capabilities));
            }
            //
            // DataStore
            //
            if (resourceContainer.DataStore != null)
            {
                DataStoreLoader loader = new DataStoreLoader();
                // DataStore and Exchange need only be non-null. Each is written by a single
                // CreateXml call on a freshly created loader.
                resourcesXml.Add(loader.CreateXml(resourceContainer.DataStore));
            }
            //
            // Inflow Definitions
            //
            if (resourceContainer.InflowDefs != null && resourceContainer.InflowDefs.Count>0)
            {
                InflowDefLoader loader = new InflowDefLoader();
                // InflowDefs and OutflowDefs are written after DataStore here, unlike the read
                // order. Because load matches elements by name, that order has no effect on the
                // result.
                resourcesXml.Add(loader.CreateListXml(resourceContainer.InflowDefs, "InflowDefs"));
            }
            //
            // Outflow Definitions
            //
            if (resourceContainer.OutflowDefs != null && resourceContainer.OutflowDefs.Count > 0)
            {
                OutflowDefLoader loader = new OutflowDefLoader();
                resourcesXml.Add(loader.CreateListXml(resourceContainer.OutflowDefs, "OutflowDefs"));
            }
            //
            // Exchange
            //
            if (resourceContainer.Exchange != null)
            {
                ExchangeLoader loader = new ExchangeLoader();
                resourcesXml.Add(loader.CreateXml(resourceContainer.Exchange));
            }
        }
    }
}
