/*
 * Holds every resource collection that makes up an app definition and gives two ways to build one:
 * empty, or as a copy of another container. The parameterless constructor creates most collections
 * empty, while data sources, reports, deployments and auto-sequences are left null and filled in
 * later. The copy constructor walks each collection of the source, building a new element for each
 * source element and forwarding copyKeys to the element types whose copy constructors take it.
 * Data sources and reports live in internal fields reached through method pairs (a getter, a
 * replacing setter and an Add method) that create the collection on first add. Prepare creates any
 * of those four still-missing members before handing over to the base class.
 */
using alnevan.galnelio.app.loader;
using alnevan.galnelio.applist;
using alnevan.galnelio.appresource;
using alnevan.galnelio.app.deployment;
using alnevan.galnelio.autosequence;
using alnevan.galnelio.collection;
using alnevan.galnelio.configuration;
using alnevan.galnelio.culture;
using alnevan.galnelio.data;
using alnevan.galnelio.datasource;
using alnevan.galnelio.entity;
using alnevan.galnelio.entity.data.lookup;
using alnevan.galnelio.entityflow;
using alnevan.galnelio.guard;
using alnevan.galnelio.resourcebuilder.attribute;
using alnevan.galnelio.loader;
using alnevan.galnelio.property;
using alnevan.galnelio.script;
using alnevan.galnelio.ui.action;
using alnevan.galnelio.workflow;
using alnevan.galnelio.mobile;
using alnevan.galnelio.ui;
using System.Collections.Generic;
using alnevan.galnelio.report;
using alnevan.galnelio.reporting;
using System.ComponentModel;
using alnevan.galnelio.blockscript;
using System.Linq;
using alnevan.galnelio.scenario;
using alnevan.galnelio.cost;
using alnevan.galnelio.exchange;
using alnevan.galnelio.outflow;
using alnevan.galnelio.inflow;
using alnevan.galnelio.datastore;
using alnevan.galnelio.apptour;
using alnevan.galnelio.eula;
using alnevan.galnelio.portableview;

namespace alnevan.galnelio.app
{
    [Loader(typeof(AppLoader))]
    public class ResourceContainer : AppResourceBase
    {
        /// <summary>
        /// Stays null until AddDataSource, the DataSources(DataSourceCollection) overload, the copy
        /// constructor (for a non-empty source) or Prepare sets it; readers go through
        /// DataSources(), which returns an empty placeholder while it is null.
        /// </summary>
        internal DataSourceCollection _dataSources;

        /// <summary>
        /// Same lifecycle as _dataSources: null until AddReport, Reports(ReportCollection), a copy
        /// of a non-empty source or Prepare; Reports() substitutes an empty placeholder while it is
        /// null.
        /// </summary>
        internal ReportCollection _reports;

        /// <summary>
        /// Gives every list and resource collection an empty instance, so callers can add to them
        /// without null checks. _dataSources, _reports, DataStore, Exchange, CostConfiguration,
        /// Mobile, Deployments and AutoSequences are not set here and start as null.
        /// </summary>
        public ResourceContainer()
        {
            Actions = new AppResourceCollection<Action>();
            AppFlows = new List<AppFlow>();
            Apps = new AppResourceCollection<AppRef>();
            AppGroups = new AppResourceCollection<AppGroup>();
            AttributeTemplates = new AppResourceCollection<AttributeTemplate>();
            BlockScripts = new List<BlockScript>();
            Topics = new AppResourceCollection<Topic>();
            Cultures = new CultureCollection();
            EntityActionLists = new AppResourceCollection<EntityActionList>();
            EntityActions = new AppResourceCollection<EntityAction>();
            EntityDefs = new AppResourceCollection<EntityDef>();
            EntityFlows = new AppResourceCollection<EntityFlow>();
            EntitySets = new List<EntitySet>();
            SelectTemplates = new List<SelectTemplate>();
            EntityTransforms = new AppResourceCollection<EntityTransform>();
            EntityViews = new AppResourceCollection<EntityView>();
            Eulas = new AppResourceCollection<Eula>();
            Events = new AppResourceCollection<Event>();
            Guards = new AppResourceCollection<Guard>();
            Images = new AppResourceCollection<ImageFile>();
            LookupLists = new AppResourceCollection<LookupList>();
            Menus = new AppResourceCollection<Menu>();
            Scenarios = new List<Scenario>();
            Scripts = new AppResourceCollection<Script>();
            Styles = new AppResourceCollection<Style>();
            Views = new ViewCollection();
            WorkflowDefs = new AppResourceCollection<WorkflowDef>();
            WorkflowForms = new AppResourceCollection<WorkflowForm>();
            ControlTemplates = new AppResourceCollection<ControlTemplate>();
            PortableViews = new AppResourceCollection<PortableView>();
            PortableViewTemplates = new AppResourceCollection<PortableViewTemplate>();
            PortableViewTemplateParts = new AppResourceCollection<PortableViewTemplatePart>();
            DataTags = new AppResourceCollection<DataTag>();
            AppConfigurations = new List<AppConfiguration>();
            AppLists = new List<AppList>();
            InflowDefs = new List<InflowDef>();
            OutflowDefs = new List<OutflowDef>();
        }

        /// <summary>
        /// Builds a container from container member by member, creating a new element for each
        /// source element in most collections. copyKeys is forwarded only to AppConfiguration,
        /// DataTag, AppFlow, LookupList, WorkflowDef, WorkflowForm, EntitySet, AppList, DataStore
        /// and Exchange. A null source collection usually yields an empty one here, with the
        /// exceptions noted below.
        /// </summary>
        public ResourceContainer(ResourceContainer container,
            bool copyKeys)
        {
            // The list is created before the null check, so a source with null AppConfigurations
            // still gives this instance an empty list rather than null.
            AppConfigurations = new List<AppConfiguration>();
            if (container.AppConfigurations != null)
            {
                foreach (var ac in container.AppConfigurations)
                {
                    AppConfigurations.Add(new AppConfiguration(ac,
                        copyKeys));
                }
            }
            if (container.AttributeTemplates != null)
            {
                // Pattern used by each AppResourceCollection below: the new collection is
                // constructed from the source collection, then each source element is passed
                // through its type's copy constructor and added. A null source collection takes
                // the else branch and gets a fresh empty collection.
                AttributeTemplates = new AppResourceCollection<AttributeTemplate>(container.AttributeTemplates);
                foreach (var c in container.AttributeTemplates)
                {
                    AttributeTemplates.Add(new AttributeTemplate(c));
                }
            }
            else
            {
                AttributeTemplates = new AppResourceCollection<AttributeTemplate>();
            }
            if (container.ControlTemplates != null)
            {
                ControlTemplates = new AppResourceCollection<ControlTemplate>(container.ControlTemplates);
                foreach (var c in container.ControlTemplates)
                {
                    ControlTemplates.Add(new ControlTemplate(c));
                }
            }
            else
            {
                ControlTemplates = new AppResourceCollection<ControlTemplate>();
            }
            if (container.DataTags != null)
            {
                DataTags = new AppResourceCollection<DataTag>(container.DataTags);
                foreach (var c in container.DataTags)
                {
                    // DataTag copies, unlike AttributeTemplate and ControlTemplate copies, also
                    // receive copyKeys.
                    DataTags.Add(new DataTag(c, copyKeys));
                }
            }
            else
            {
                DataTags = new AppResourceCollection<DataTag>();
            }
            if (container.Actions != null)
            {
                Actions = new AppResourceCollection<Action>(container.Actions);
                foreach (var c in container.Actions)
                {
                    Actions.Add(new Action(c));
                }
            }
            else
            {
                Actions = new AppResourceCollection<Action>();
            }
            // Like AppConfigurations, the list is created first, so a null source list becomes an
            // empty list here.
            AppFlows = new List<AppFlow>();
            if (container.AppFlows != null)
            {
                foreach (var af in container.AppFlows)
                {
                    AppFlows.Add(new AppFlow(af,
                        copyKeys));
                }
            }

            if (container.Apps != null)
            {
                Apps = new AppResourceCollection<AppRef>(container.Apps);
                foreach (var c in container.Apps)
                {
                    Apps.Add(new AppRef(c));
                }
            }
            else
            {
                Apps = new AppResourceCollection<AppRef>();
            }
            if (container.AppGroups != null)
            {
                AppGroups = new AppResourceCollection<AppGroup>(container.AppGroups);
                foreach (var c in container.AppGroups)
                {
                    AppGroups.Add(new AppGroup(c));
                }
            }
            else
            {
                AppGroups = new AppResourceCollection<AppGroup>();
            }
            if (container.Topics != null)
            {
                Topics = new AppResourceCollection<Topic>(container.Topics);
                foreach (var c in container.Topics)
                {
                    Topics.Add(new Topic(c));
                }
            }
            else
            {
                Topics = new AppResourceCollection<Topic>();
            }
            if (container.Cultures != null)
            {
                // Cultures are handed whole to the CultureCollection constructor; no per-element
                // loop runs for them.
                Cultures = new CultureCollection(container.Cultures);
            }
            else
            {
                Cultures = new CultureCollection();
            }
            // The null-conditional turns a null source into a null int?, and null > 0 is false, so
            // a null or empty source leaves _reports null. For example, a source with 3 reports
            // passes (3 > 0) and gets a new ReportCollection built from a clone of its Properties.
            // A source with 0 reports skips the block, and Reports() keeps returning the empty
            // placeholder until AddReport or Prepare creates one.
            if (container._reports?.Count() > 0)
            {
                _reports = new ReportCollection(container._reports.Properties.Clone());
            }
            // Same rule as reports: only a non-null source with at least one data source produces
            // a ReportCollection-style copy built from cloned Properties; otherwise _dataSources
            // stays null.
            if (container._dataSources?.Count() > 0)
            {
                _dataSources = new DataSourceCollection(container._dataSources.Properties.Clone());
            }
            if (container.EntityActionLists != null)
            {
                EntityActionLists = new AppResourceCollection<EntityActionList>(container.EntityActionLists);
                foreach (var c in container.EntityActionLists)
                {
                    EntityActionLists.Add(new EntityActionList(c));
                }
            }
            else
            {
                EntityActionLists = new AppResourceCollection<EntityActionList>();
            }
            if (container.EntityActions != null)
            {
                EntityActions = new AppResourceCollection<EntityAction>(container.EntityActions);
                foreach (var c in container.EntityActions)
                {
                    EntityActions.Add(new EntityAction(c));
                }
            }
            else
            {
                EntityActions = new AppResourceCollection<EntityAction>();
            }
            if (container.EntityDefs != null)
            {
                EntityDefs = new AppResourceCollection<EntityDef>(container.EntityDefs);
                foreach (var c in container.EntityDefs)
                {
                    EntityDefs.Add(new EntityDef(c));
                }
            }
            else
            {
                EntityDefs = new AppResourceCollection<EntityDef>();
            }
            if (container.EntityFlows != null)
            {
                EntityFlows = new AppResourceCollection<EntityFlow>(container.EntityFlows);
                foreach (var c in container.EntityFlows)
                {
                    EntityFlows.Add(new EntityFlow(c));
                }
            }
            else
            {
                EntityFlows = new AppResourceCollection<EntityFlow>();
            }
            if (container.EntityTransforms != null)
            {
                EntityTransforms = new AppResourceCollection<EntityTransform>(container.EntityTransforms);
                foreach (var c in container.EntityTransforms)
                {
                    EntityTransforms.Add(new EntityTransform(c));
                }
            }
            else
            {
                EntityTransforms = new AppResourceCollection<EntityTransform>();
            }
            if (container.EntityViews != null)
            {
                EntityViews = new AppResourceCollection<EntityView>(container.EntityViews);
                foreach (var c in container.EntityViews)
                {
                    EntityViews.Add(new EntityView(c));
                }
            }
            else
            {
                EntityViews = new AppResourceCollection<EntityView>();
            }
            // There is no else branch for Eulas, so a source whose Eulas is null leaves this
            // instance's Eulas null as well.
            if (container.Eulas != null)
            {
                Eulas = new AppResourceCollection<Eula>(container.Eulas);
                foreach (var c in container.Eulas)
                {
                    // Each source Eula object c is added itself; no Eula copy constructor is
                    // called.
                    Eulas.Add(c);
                }
            }
            if (container.Events != null)
            {
                Events = new AppResourceCollection<Event>(container.Events);
                foreach (var c in container.Events)
                {
                    Events.Add(new Event(c));
                }
            }
            else
            {
                Events = new AppResourceCollection<Event>();
            }
            if (container.Guards != null)
            {
                Guards = new AppResourceCollection<Guard>(container.Guards);
                foreach (var c in container.Guards)
                {
                    Guards.Add(new Guard(c));
                }
            }
            else
            {
                Guards = new AppResourceCollection<Guard>();
            }
            if (container.Images != null)
            {
                Images = new AppResourceCollection<ImageFile>(container.Images);
                foreach (var c in container.Images)
                {
                    Images.Add(new ImageFile(c));
                }
            }
            else
            {
                Images = new AppResourceCollection<ImageFile>();
            }
            if (container.LookupLists != null)
            {
                LookupLists = new AppResourceCollection<LookupList>(container.LookupLists);
                foreach (var c in container.LookupLists)
                {
                    // LookupList copies receive copyKeys.
                    LookupLists.Add(new LookupList(c,
                        copyKeys));
                }
            }
            else
            {
                LookupLists = new AppResourceCollection<LookupList>();
            }
            if (container.Menus != null)
            {
                Menus = new AppResourceCollection<Menu>(container.Menus);
                foreach (var c in container.Menus)
                {
                    Menus.Add(new Menu(c));
                }
            }
            else
            {
                Menus = new AppResourceCollection<Menu>();
            }
            if (container.PortableViews != null)
            {
                PortableViews = new AppResourceCollection<PortableView>(container.PortableViews);
                foreach (var c in container.PortableViews)
                {
                    // The source PortableView object c is added itself rather than a newly
                    // constructed one.
                    PortableViews.Add(c);
                }
            }
            else
            {
                PortableViews = new AppResourceCollection<PortableView>();
            }
            if (container.PortableViewTemplates != null)
            {
                PortableViewTemplates = new AppResourceCollection<PortableViewTemplate>(container.PortableViewTemplates);
                foreach (var c in container.PortableViewTemplates)
                {
                    // The source PortableViewTemplate object is added itself, as with
                    // PortableViews.
                    PortableViewTemplates.Add(c);
                }
            }
            else
            {
                PortableViewTemplates = new AppResourceCollection<PortableViewTemplate>();
            }
            if (container.PortableViewTemplateParts != null)
            {
                PortableViewTemplateParts = new AppResourceCollection<PortableViewTemplatePart>(container.PortableViewTemplateParts);
                foreach (var c in container.PortableViewTemplateParts)
                {
                    // The source PortableViewTemplatePart object is added itself, as with
                    // PortableViews.
                    PortableViewTemplateParts.Add(c);
                }
            }
            else
            {
                PortableViewTemplateParts = new AppResourceCollection<PortableViewTemplatePart>();
            }
            if (container.Scripts != null)
            {
                Scripts = new AppResourceCollection<Script>(container.Scripts);
                foreach (var c in container.Scripts)
                {
                    Scripts.Add(new Script(c));
                }
            }
            else
            {
                Scripts = new AppResourceCollection<Script>();
            }
            if (container.Styles != null)
            {
                Styles = new AppResourceCollection<Style>(container.Styles);
                foreach (var c in container.Styles)
                {
                    Styles.Add(new Style(c));
                }
            }
            else
            {
                Styles = new AppResourceCollection<Style>();
            }
            if (container.Views != null)
            {
                // Views are passed whole to the ViewCollection constructor, with no per-element
                // loop here.
                Views = new ViewCollection(container.Views);
            }
            else
            {
                Views = new ViewCollection();
            }
            if (container.WorkflowDefs != null)
            {
                WorkflowDefs = new AppResourceCollection<WorkflowDef>(container.WorkflowDefs);
                foreach (var c in container.WorkflowDefs)
                {
                    // WorkflowDef copies receive copyKeys, as do WorkflowForm copies below.
                    WorkflowDefs.Add(new WorkflowDef(c,
                        copyKeys));
                }
            }
            else
            {
                WorkflowDefs = new AppResourceCollection<WorkflowDef>();
            }
            if (container.WorkflowForms != null)
            {
                WorkflowForms = new AppResourceCollection<WorkflowForm>(container.WorkflowForms);
                foreach (var c in container.WorkflowForms)
                {
                    WorkflowForms.Add(new WorkflowForm(c,
                        copyKeys));
                }
            }
            else
            {
                WorkflowForms = new AppResourceCollection<WorkflowForm>();
            }
            // The plain lists from here on are always created first and then filled, so each ends
            // up non-null even when the source list is null. EntitySet and AppList copies get
            // copyKeys; SelectTemplate, BlockScript, Scenario, InflowDef and OutflowDef copies do
            // not.
            EntitySets = new List<EntitySet>();
            if (container.EntitySets != null)
            {
                foreach (var es in container.EntitySets)
                {
                    EntitySets.Add(new EntitySet(es,
                        copyKeys));
                }
            }
            SelectTemplates = new List<SelectTemplate>();
            if (container.SelectTemplates != null)
            {
                foreach (var st in container.SelectTemplates)
                {
                    SelectTemplates.Add(new SelectTemplate(st));
                }
            }
            BlockScripts = new List<BlockScript>();
            if (container.BlockScripts != null)
            {
                foreach (var bs in container.BlockScripts)
                {
                    BlockScripts.Add(new BlockScript(bs));
                }
            }
            Scenarios = new List<Scenario>();
            if (container.Scenarios != null)
            {
                foreach (var s in container.Scenarios)
                {
                    Scenarios.Add(new Scenario(s));
                }
            }
            AppLists = new List<AppList>();
            if (container.AppLists != null)
            {
                foreach (var al in container.AppLists)
                {
                    AppLists.Add(new AppList(al,
                        copyKeys));
                }
            }
            InflowDefs = new List<InflowDef>();
            if (container.InflowDefs != null)
            {
                foreach (var ifd in container.InflowDefs)
                {
                    InflowDefs.Add(new InflowDef(ifd));
                }
            }
            OutflowDefs = new List<OutflowDef>();
            if (container.OutflowDefs != null)
            {
                foreach (var ofd in container.OutflowDefs)
                {
                    OutflowDefs.Add(new OutflowDef(ofd));
                }
            }
            // DataStore and Exchange are copied only when present. Otherwise they stay null, and
            // Prepare does not create them.
            if (container.DataStore != null)
            {
                DataStore = new DataStore(container.DataStore,
                    copyKeys);
            }
            if (container.Exchange != null)
            {
                Exchange = new Exchange(container.Exchange,
                    copyKeys);
            }
            if (container.CostConfiguration != null)
            {
                // CostConfiguration and Mobile are rebuilt around a new PropertyCollection
                // constructed from the source's Properties, rather than through a copy constructor
                // of their own type.
                CostConfiguration = new CostConfiguration(new PropertyCollection(container.CostConfiguration.Properties));
            }
            if (container.Mobile != null)
            {
                Mobile = new Mobile(new PropertyCollection(container.Mobile.Properties));
            }
            // Only a non-null, non-empty source collection is rebuilt from its properties.
            if (container.Deployments != null
                && container.Deployments.Count() > 0)
            {
                var properties = new PropertyCollection(container.Deployments.Properties);
                Deployments = new AppDeploymentCollection(properties);
            }
            else
            {
                // A null or empty source gets a fresh collection named "App.Deployments", whereas
                // createDeployments uses "Deployments". Either way Deployments is non-null after
                // this constructor, so a later Prepare leaves it untouched.
                Deployments = new AppDeploymentCollection("App.Deployments");
            }
            // A null or empty source has no else branch, so AutoSequences stays null until Prepare
            // calls createAutoSequences.
            if (container.AutoSequences != null
                && container.AutoSequences.Count() > 0)
            {
                var properties = new PropertyCollection(container.AutoSequences.Properties);
                AutoSequences = new AutoSequenceConfigurationCollection(properties);
            }
        }

        /// <summary>
        /// This is defines Actions on the client and the server.
        /// Unlike client and server scripts, Actions operate on 
        /// behalf of the App author and not the App user.
        /// </summary>
        public AppResourceCollection<Action> Actions { get; set; }

        /// <summary>
        /// System.ComponentModel's BindableAttribute marks this member as bindable; in this class
        /// only AppFlows, AppLists, Eulas, DataSources(), EntityDefs, CostConfiguration,
        /// PortableViewTemplateParts and Mobile carry it.
        /// </summary>
        [Bindable(true)]
        public List<AppFlow> AppFlows { get; set; }

        public List<AppConfiguration> AppConfigurations { get; set; }

        [Bindable(true)]
        public List<AppList> AppLists { get; set; }

        public AppResourceCollection<AttributeTemplate> AttributeTemplates { get; set; }

        public AppResourceCollection<Topic> Topics { get; set; }

        public AppResourceCollection<AppRef> Apps { get; set; }

        public AppResourceCollection<AppGroup> AppGroups { get; set; }

        public List<BlockScript> BlockScripts { get; set; }

        public CultureCollection Cultures { get; set; }

        public AppResourceCollection<DataTag> DataTags { get; set; }

        /// <summary>
        /// May be null on a copy whose source had null Eulas.
        /// </summary>
        [Bindable(true)]
        public AppResourceCollection<Eula> Eulas { get; set; }

        /// <summary>
        /// Keeps only the LegacyDataSource entries and maps each to the DataSource it returns.
        /// DataSources() is read when this property is read, so a sequence taken while _dataSources
        /// is null comes from the empty placeholder and does not see data sources added later.
        /// </summary>
        public IEnumerable<DataSource> LegacyDataSources
        {
            get
            {
                return DataSources().OfType<LegacyDataSource>().Select(d => d.DataSource());
            }
        }

        /// <summary>
        /// Every data source that is not a LegacyDataSource, in the collection's own order;
        /// together with the legacy entries this covers the whole collection.
        /// </summary>
        public IEnumerable<DataSourceBase> NonLegacyDataSources
        {
            get
            {
                return DataSources().Where(ds => !(ds is LegacyDataSource));
            }
        }

        /// <summary>
        /// Only the QueryDataSource entries; it reads DataSources() at the same point as
        /// LegacyDataSources does.
        /// </summary>
        public IEnumerable<QueryDataSource> QueryDataSources
        {
            get
            {
                return DataSources().OfType<QueryDataSource>();
            }
        }

        /// <summary>
        /// Getter half of a method pair. The IsCollection attribute lists DataSourceReference as
        /// its collection filter type.
        /// </summary>
        [Bindable(true)]
        [IsCollection(CollectionFilterTypes = new[]
            {
                typeof(DataSourceReference)
            })]
        public IOrdered<DataSourceBase> DataSources()
        {
            // A null field yields OrderedHelper's shared empty sequence instead of creating a
            // collection, so reading never allocates or changes state.
            return _dataSources ?? OrderedHelper<DataSourceBase>.Empty;
        }

        /// <summary>
        /// Returns this so that calls can be chained, for example
        /// container.AddDataSource(a).AddDataSource(b).
        /// </summary>
        public ResourceContainer AddDataSource(DataSourceBase dataSource)
        {
            // Must come before the Add, since _dataSources may still be null here.
            createDataSources();
            _dataSources.Add(dataSource);
            return this;
        }

        /// <summary>
        /// Creates the collection, under the name "DataSources", only when none exists, so a
        /// collection supplied earlier keeps its entries.
        /// </summary>
        private void createDataSources()
        {
            if (_dataSources == null)
            {
                _dataSources = new DataSourceCollection("DataSources");
            }
        }

        /// <summary>
        /// Replaces the whole collection, discarding any data sources added before. Passing null is
        /// accepted; DataSources() then returns the empty placeholder again, and AddDataSource or
        /// Prepare would create a new one.
        /// </summary>
        public ResourceContainer DataSources(DataSourceCollection dataSources)
        {
            _dataSources = dataSources;
            return this;
        }

        public AppResourceCollection<EntityActionList> EntityActionLists { get; set; }

        public AppResourceCollection<EntityAction> EntityActions { get; set; }

        [Bindable(true)]
        public AppResourceCollection<EntityDef> EntityDefs { get; set; }

        public AppResourceCollection<EntityFlow> EntityFlows { get; set; }

        public AppResourceCollection<Guard> Guards { get; set; }

        public AppResourceCollection<EntityTransform> EntityTransforms { get; set; }

        public List<EntitySet> EntitySets { get; set; }

        public List<SelectTemplate> SelectTemplates { get; set; }

        public AppResourceCollection<EntityView> EntityViews { get; set; }

        public AppResourceCollection<Event> Events { get; set; }

        public AppResourceCollection<ControlTemplate> ControlTemplates { get; set; }

        public AppResourceCollection<ImageFile> Images { get; set; }

        public AppResourceCollection<LookupList> LookupLists { get; set; }

        public AppResourceCollection<Menu> Menus { get; set; }

        public AppResourceCollection<PortableView> PortableViews { get; set; }

        public AppResourceCollection<PortableViewTemplate> PortableViewTemplates { get; set; }

        /// <summary>
        /// Reports that are LegacyReport instances, taken from Reports() at the moment the property
        /// is read.
        /// </summary>
        public IEnumerable<LegacyReport> ReportsOfLegacyOrigin
        {
            get
            {
                return Reports().OfType<LegacyReport>();
            }
        }

        /// <summary>
        /// Maps each LegacyReport from ReportsOfLegacyOrigin to the Report it returns, so both
        /// sequences have the same count and order.
        /// </summary>
        public IEnumerable<Report> LegacyReports
        {
            get
            {
                return ReportsOfLegacyOrigin.Select(lr => lr.Report());
            }
        }

        /// <summary>
        /// Only the DataSourceReport entries of Reports().
        /// </summary>
        public IEnumerable<DataSourceReport> DataSourceReports
        {
            get
            {
                return Reports().OfType<DataSourceReport>();
            }
        }

        /// <summary>
        /// Like DataSources(), a null field gives the shared empty sequence rather than creating a
        /// collection.
        /// </summary>
        public IOrdered<ReportBase> Reports()
        {
            return _reports ?? OrderedHelper<ReportBase>.Empty;
        }

        /// <summary>
        /// Creates the collection if needed, appends report and returns this for chaining.
        /// </summary>
        public ResourceContainer AddReport(ReportBase report)
        {
            createReports();
            _reports.Add(report);
            return this;
        }

        /// <summary>
        /// Creates the collection, under the name "Reports", only when none exists yet.
        /// </summary>
        private void createReports()
        {
            if (_reports == null)
            {
                _reports = new ReportCollection("Reports");
            }
        }

        /// <summary>
        /// Replaces the report collection wholesale; a null argument puts Reports() back to the
        /// empty placeholder.
        /// </summary>
        public ResourceContainer Reports(ReportCollection reports)
        {
            _reports = reports;
            return this;
        }

        public List<Scenario> Scenarios { get; set; }

        public AppResourceCollection<Script> Scripts { get; set; }

        public List<InflowDef> InflowDefs { get; set; }

        public List<OutflowDef> OutflowDefs { get; set; }

        public AppResourceCollection<Style> Styles { get; set; }

        public ViewCollection Views { get; set; }

        public AppResourceCollection<WorkflowDef> WorkflowDefs { get; set; }

        public AppResourceCollection<WorkflowForm> WorkflowForms { get; set; }

        [Bindable(true)]
        public AppResourceCollection<PortableViewTemplatePart> PortableViewTemplateParts { get; set; }

        /// <summary>
        /// Null after the parameterless constructor and when the copy source had none; nothing in
        /// this class creates it.
        /// </summary>
        public DataStore DataStore { get; set; }

        [Bindable(true)]
        public CostConfiguration CostConfiguration { get; set; }

        /// <summary>
        /// Null after the parameterless constructor until Prepare runs; the copy constructor always
        /// sets it.
        /// </summary>
        public AppDeploymentCollection Deployments { get; set; }

        /// <summary>
        /// Null after the parameterless constructor and after copying a null or empty source, until
        /// Prepare creates it.
        /// </summary>
        public AutoSequenceConfigurationCollection AutoSequences { get; set; }

        [Bindable(true)]
        public Mobile Mobile { get; set; }

        /// <summary>
        /// Set only by the copy constructor when the source has one, or by a caller; Prepare does
        /// not create it.
        /// </summary>
        public Exchange Exchange { get; set; }

        /// <summary>
        /// Creates a collection named "Deployments" only if none is set, so one copied from another
        /// container is kept.
        /// </summary>
        private void createDeployments()
        {
            if (Deployments == null)
            {
                Deployments = new AppDeploymentCollection("Deployments");
            }
        }

        /// <summary>
        /// Same guard for AutoSequences, using the name "AutoSequences".
        /// </summary>
        private void createAutoSequences()
        {
            if (AutoSequences == null)
            {
                AutoSequences = new AutoSequenceConfigurationCollection("AutoSequences");
            }
        }

        /// <summary>
        /// Ensures Deployments, AutoSequences, data sources and reports exist, creating only the
        /// ones still null, and then calls base.Prepare. Calling it more than once does not replace
        /// collections that already exist. DataStore, Exchange, CostConfiguration, Mobile and Eulas
        /// are not filled in here.
        /// </summary>
        public override void Prepare()
        {
            createDeployments();
            createAutoSequences();
            createDataSources();
            createReports();
            // Runs after the four create calls, so these members are already non-null by the time
            // base.Prepare is called.
            base.Prepare();
        }
    }
}
