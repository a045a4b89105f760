/*
 * Holds a hub definition as a tree of named property collections and gives it a fluent, typed API
 * in which every setter writes into the inherited Properties under a key from Names and returns
 * this so calls can be chained. Plain settings such as strings, flags and the type enum live only
 * in Properties and are read back on each call. Object settings and lists are also cached in
 * private fields as typed wrappers over child collections. The private create helpers add a list's
 * child node through Properties.New the first time an item is added, while list getters go through
 * NullSafe so that reading does not create a node. When a stored tree is assigned, onPropertiesSet
 * rebuilds the cached wrappers from whichever child keys are present, and IBuild.Prepare creates
 * most list nodes, plus an Inflow object, in advance.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.definition.activity;
using alnevan.galnelio.hub.definition.approval;
using alnevan.galnelio.hub.definition.chronicle;
using alnevan.galnelio.hub.definition.cost;
using alnevan.galnelio.hub.definition.dataconstraint;
using alnevan.galnelio.hub.definition.dataexchange;
using alnevan.galnelio.hub.definition.directive;
using alnevan.galnelio.hub.definition.embeddedworksheet;
using alnevan.galnelio.hub.definition.form;
using alnevan.galnelio.hub.definition.function;
using alnevan.galnelio.hub.definition.import;
using alnevan.galnelio.hub.definition.logaction;
using alnevan.galnelio.hub.definition.navigation;
using alnevan.galnelio.hub.definition.request;
using alnevan.galnelio.hub.definition.variable;
using alnevan.galnelio.hub.definition.visual;
using alnevan.galnelio.hub.query;
using alnevan.galnelio.hub.query.processor;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;
using alnevan.galnelio.resourcebuilder.attribute;
using EmbeddedWorksheet = alnevan.galnelio.hub.definition.embeddedworksheet.EmbeddedWorksheet;
using Form = alnevan.galnelio.hub.definition.form.Form;

namespace alnevan.galnelio.hub.definition
{
    /// <summary>
    /// BindableAttribute from System.ComponentModel marks the class for data binding, and several
    /// members below carry their own Bindable flag. Because the class derives from Propertied, its
    /// real state is the inherited Properties tree. The private fields are typed views over parts
    /// of that tree, and the setters and onPropertiesSet must keep them in step with it.
    /// </summary>
    [Bindable(true)]
    public class HubDef : Propertied, IBuild
    {
        /// <summary>
        /// These are the property keys used both to write and to read this definition. Changing one
        /// of the string values makes data already stored under the old text invisible to the
        /// getters and to onPropertiesSet, so treat the values as part of the stored format and not
        /// as mere labels.
        /// </summary>
        private class Names
        {
            public const string AppName = "AppName";
            public const string Extensions = "Extensions";
            public const string Name = "Name";
            public const string Label = "Label";
            public const string HubDef = "HubDef";
            public const string Starts = "Starts";
            public const string Actors = "Actors";
            public const string Disabled = "Disabled";
            public const string Steps = "Steps";
            public const string ViewDefs = "ViewDefs";
            public const string EntityDef = "EntityDef";
            public const string DefaultNewStep = "DefaultNewStep";
            public const string Queries = "Queries";
            public const string MapDefs = "MapDefs";
            public const string PortableViews = "PortableViews";
            public const string Events = "Events";
            public const string OnEvents = "OnEvents";
            public const string OnDirectives = "OnDirectives";
            public const string LogDef = "LogDef";
            public const string Sharing = "Sharing";
            public const string Logs = "Logs";
            public const string Parenting = "Parenting";
            public const string ChildInsert = "ChildInsert";
            public const string Activities = "Activities";
            public const string ItemBehaviors = "ItemBehaviors";
            public const string SendSubject = "SendSubject";
            public const string LogActions = "LogActions";
            public const string Forms = "Forms";
            public const string DataConstraints = "DataConstraints";
            public const string Send = "Send";
            public const string Inflow = "Inflow";
            public const string SharePermission = "SharePermission";
            public const string SendPermission = "SendPermission";
            public const string EditPermission = "EditPermission";
            public const string ViewPermission = "ViewPermission";
            public const string ProcessPermission = "ProcessPermission";
            public const string DeletePermission = "DeletePermission";
            public const string HistoryPermission = "HistoryPermission";
            public const string CreateReportPermission = "CreateReportPermission";
            public const string CreateRequestPermission = "CreateRequestPermission";
            public const string ImportPermission = "ImportPermission";
            public const string ExportPermission = "ExportPermission";
            public const string ReportsPermission = "ReportsPermission";
            public const string RequestsPermission = "RequestsPermission";
            public const string CopyPermission = "CopyPermission";
            public const string CreateFolderPermission = "CreateFolderPermission";
            public const string EditFolderPermission = "EditFolderPermission";
            public const string DeleteFolderPermission = "DeleteFolderPermission";
            public const string ViewFolderPermission = "ViewFolderPermission";
            public const string SendFolderLinkPermission = "SendFolderLinkPermission";
            public const string RestorePermission = "RestorePermission";
            public const string HardDeletePermission = "HardDeletePermission";
            public const string Move = "Move";
            public const string EnableDynamicAttributes = "EnableDynamicAttributes";
            public const string Type = "Type";
            public const string Explicit = "Explicit";
            public const string MultiEdit = "MultiEdit";
            public const string ItemsForm = "ItemsForm";
            public const string ImportExportConfiguration = "ImportExportConfiguration";
            public const string VariableSets = "VariableSets";
            public const string DirectiveSets = "DirectiveSets";
            public const string Cost = "Cost";
            public const string DataExchanges = "DataExchanges";
            public const string Approvals = "Approvals";
            public const string ContentRegions = "ContentRegions";
            public const string Processors = "Processors";
            public const string UseProcessCopy = "UseProcessCopy";
            public const string UseCompleteEvent = "UseCompleteEvent";
            public const string Requests = "Requests";
            public const string DocumentSources = "DocumentSources";
            public const string ProcessSourceLabelPath = "ProcessSourceLabelPath";
            public const string HistoryTitleAttributePath = "HistoryTitleAttributePath";
            public const string Questionnaire = "Questionnaire";
            public const string Container = "Container";
            public const string ImportDefs = "ImportDefs";
            public const string HideConfiguration = "HideConfiguration";
            public const string CommandChronology = "CommandChronology";
            public const string DocumentSelector = "DocumentSelector";
            public const string PreviewDetailViewer = "PreviewDetailViewer";
            public const string Functions = "Functions";
            public const string EmbeddedWorksheets = "EmbeddedWorksheets";
            public const string Chronicle = "Chronicle";
            /// <summary>
            /// The ItemNavigator setter builds its node with the literal "ItemNavigator" rather
            /// than this constant, while onPropertiesSet reads through the constant. The two must
            /// stay equal for a stored navigator to be found again on load.
            /// </summary>
            public const string ItemNavigator = "ItemNavigator";
        }

        /// <summary>
        /// These are the cached list wrappers, each built over a child property collection under
        /// its Names key. A field is null until an item is added, IBuild.Prepare runs, or
        /// onPropertiesSet finds its key. A null field and a missing key therefore describe the
        /// same state.
        /// </summary>
        private PropertiedCollection<VariableSet> _variableSets;
        private PropertiedCollection<DirectiveSet> _directiveSets;
        private PropertiedCollection<EmbeddedWorksheet> _embeddedWorksheets;
        private StartCollection _starts;
        private ActorCollection _actors;
        private StepCollection _steps;
        private ViewDefCollection _viewDefs;
        private QueryCollection _queries;
        private MapDefCollection _mapDefs;
        private PortableViewCollection _portableViews;
        private OnEventCollection _onEvents;
        private EventCollection _events;
        /// <summary>
        /// These are the single-object settings. Each object setter replaces the field and writes
        /// the matching child collection under its key in one call, and onPropertiesSet rebuilds
        /// the field from that child.
        /// </summary>
        private LogDef _logDef;
        private Sharing _sharing;
        private LogCollection _logs;
        private Parenting _parenting;
        private ChildInsert _childInsert;
        private ItemBehaviorCollection _itemBehaviors;
        private LogActionCollection _logActions;
        private FormCollection _forms;
        private DataConstraintCollection _dataConstraints;
        private Send _send;
        private Inflow _inflow;
        private cost.Cost _cost;
        private Explicit _explicit;
        private DataExchangeCollection _dataExchanges;
        private ApprovalCollection _approvals;
        private ProcessorCollection _processors;
        private ContentRegionCollection _contentRegions;
        private ActivityCollection _activities;
        private RequestCollection _requests;
        private DocumentSourceCollection _documentSources;
        private OnDirectiveCollection _onDirectives;
        private FunctionCollection _functions;
        private Questionnaire _questionnaire;
        private Chronicle _chronicle;
        private PropertiedCollection<ItemNavigatorDef> _itemNavigator;
        private PropertiedCollection<ImportDef> _importDefs;
        private MultiEdit _multiEdit;
        private DocumentSelector _documentSelector;
        private PreviewDetailViewer _previewDetailViewer;
        private HubDefMove _move;
        /// <summary>
        /// There is one Permission per action, each stored under its own key. Nothing in this class
        /// supplies a default, so a permission that was never set or loaded stays null and callers
        /// must handle that case.
        /// </summary>
        private Permission _sharePermission;
        private Permission _sendPermission;
        private Permission _editPermission;
        private Permission _viewPermission;
        private Permission _processPermission;
        private Permission _deletePermission;
        private Permission _historyPermission;
        private Permission _createReportPermission;
        private Permission _importPermission;
        private Permission _exportPermission;
        private Permission _reportsPermission;
        private Permission _requestsPermission;
        private Permission _copyPermission;
        private Permission _createFolderPermission;
        private Permission _editFolderPermission;
        private Permission _deleteFolderPermission;
        private Permission _viewFolderPermission;
        private Permission _sendFolderLinkPermission;
        private Permission _createRequestPermission;
        private Permission _restorePermission;
        private Permission _hardDeletePermission;
        private ItemsForm _itemsForm;
        private HubContainer _container;
        private CommandChronology _commandChronology;
        private string _importExportConfiguration;

        /// <summary>
        /// Passes the literal "HubDef" to the base, which is the same text as Names.HubDef. No list
        /// or object field is created here. Each one appears on its first add, in Prepare, or when
        /// a stored tree is loaded.
        /// </summary>
        public HubDef() : base("HubDef")
        {
        }

        /// <summary>
        /// Wraps an existing property tree. This constructor body fills none of the typed fields;
        /// they are rebuilt in onPropertiesSet from whichever keys the tree holds.
        /// </summary>
        public HubDef(PropertyCollection properties) : base(properties)
        {
        }

        /// <summary>
        /// Returns the cached wrapper, which is null until Extent is called or an Explicit node is
        /// loaded.
        /// </summary>
        public Explicit Explicit()
        {
            return _explicit;
        }

        /// <summary>
        /// Acts as the setter for the Explicit setting despite its name. Like the other object
        /// setters, it caches the argument and then stores, under the key, the collection that
        /// UpdateObjectIfNull derives from the argument's Properties. Both the Explicit getter and
        /// a later reload through onPropertiesSet therefore see the new value.
        /// </summary>
        public HubDef Extent(Explicit explicit_)
        {
            _explicit = explicit_;
            Properties.Properties(Names.Explicit, explicit_.UpdateObjectIfNull(x => x.Properties));
            return this;
        }

        public string AppName()
        {
            // Plain string settings have no cached copy. Each call reads Properties afresh, so a
            // direct change to the property tree is seen immediately.
            return Properties.String(Names.AppName);
        }

        public HubDef AppName(string appName)
        {
            Properties.String(Names.AppName, appName);
            return this;
        }

        public string Extensions()
        {
            return Properties.String(Names.Extensions);
        }

        public HubDef Extensions(string extensions)
        {
            Properties.String(Names.Extensions, extensions);
            return this;
        }

        [Bindable(true)]
        public string Name()
        {
            return Properties.String(Names.Name);
        }

        public HubDef Name(string name)
        {
            Properties.String(Names.Name, name);
            return this;
        }

        [Bindable(true)]
        public IOrdered<ContentRegion> ContentRegions()
        {
            // Reads through NullSafe on the field. Because createContentRegions is not called
            // here, reading adds no ContentRegions node to the stored tree.
            return this._contentRegions.NullSafe();
        }

        /// <summary>
        /// Creates the ContentRegions node on first use and then appends the region. HubDef
        /// performs no duplicate check of its own, so adding the same region twice is left entirely
        /// to the collection's Add.
        /// </summary>
        public HubDef ContentRegion(ContentRegion contentRegion)
        {
            createContentRegions();
            _contentRegions.Add(contentRegion);
            return this;
        }

        [Bindable(true)]
        public DocumentSelector DocumentSelector()
        {
            return _documentSelector;
        }

        public HubDef DocumentSelector(DocumentSelector documentSelector)
        {
            _documentSelector = documentSelector;
            // The field is assigned before the store is written. Both must change together,
            // otherwise the getter and a reload would disagree about the current selector.
            Properties.Properties(Names.DocumentSelector, documentSelector.UpdateObjectIfNull(x => x.Properties));
            return this;
        }

        [Bindable(true)]
        public PreviewDetailViewer PreviewDetailViewer()
        {
            return _previewDetailViewer;
        }

        public HubDef PreviewDetailViewer(PreviewDetailViewer previewDetailViewer)
        {
            _previewDetailViewer = previewDetailViewer;
            Properties.Properties(Names.PreviewDetailViewer, previewDetailViewer.UpdateObjectIfNull(x => x.Properties));
            return this;
        }

        [Bindable(true)]
        public IOrdered<DocumentSource> DocumentSources()
        {
            // Reads through NullSafe, so no DocumentSources node is created just by looking at the
            // list.
            return _documentSources.NullSafe();
        }

        public HubDef DocumentSource(DocumentSource documentSource)
        {
            // This inline check is the same as createDocumentSources, which only Prepare calls. A
            // change to the key or the collection type must be made in both places.
            if (_documentSources == null)
                _documentSources = new DocumentSourceCollection(Properties.New(Names.DocumentSources));

            _documentSources.Add(documentSource);
            return this;
        }

        [Bindable(true)]
        public IOrdered<Function> Functions()
        {
            return _functions.NullSafe();
        }

        public HubDef Function(Function function)
        {
            // This inline check repeats createFunctions, which only Prepare uses. Keep the two
            // copies identical.
            if (_functions == null)
                _functions = new FunctionCollection(Properties.New(Names.Functions));

            _functions.Add(function);
            return this;
        }

        public IOrdered<Activity> Activities()
        {
            return _activities.NullSafe();
        }

        public HubDef Activity(Activity activity)
        {
            // This repeats createActivities, which only Prepare calls. Both build the collection
            // over Properties.New(Names.Activities).
            if (_activities == null)
                _activities = new ActivityCollection(Properties.New(Names.Activities));

            _activities.Add(activity);
            return this;
        }

        public IOrdered<Request> Requests()
        {
            return _requests.NullSafe();
        }

        public HubDef Request(Request request)
        {
            // Shares createRequests with Prepare, so a single helper decides the key and the type
            // of this list.
            createRequests();

            _requests.Add(request);
            return this;
        }

        private void createContentRegions()
        {
            // Properties.New adds the child node that the collection writes into, so items added
            // later become part of the stored tree under this key. The null check lets Prepare and
            // repeated adds call this freely without replacing a collection that is already in use
            // or was loaded by onPropertiesSet.
            if (_contentRegions == null)
                _contentRegions = new ContentRegionCollection(Properties.New(Names.ContentRegions));
        }

        public bool Disabled()
        {
            // BoolOrDefault with false as the default, followed by .Value, makes a missing key
            // read as false rather than null. For example, a fresh HubDef returns false here, and
            // after Disabled(true) it returns true.
            return Properties.BoolOrDefault(Names.Disabled, false).Value;
        }

        public HubDef Disabled(bool disabled)
        {
            Properties.Bool(Names.Disabled, disabled);
            return this;
        }

        [Bindable(true)]
        public bool HideConfiguration()
        {
            // Follows the same rule as Disabled, so an unset key reads as false.
            return Properties.BoolOrDefault(Names.HideConfiguration, false).Value;
        }

        public HubDef HideConfiguration(bool hideConfiguration)
        {
            Properties.Bool(Names.HideConfiguration, hideConfiguration);
            return this;
        }

        public string Label()
        {
            return Properties.String(Names.Label);
        }

        public HubDef Label(string label)
        {
            Properties.String(Names.Label, label);
            return this;
        }

        public IOrdered<OnDirective> OnDirectives()
        {
            return _onDirectives.NullSafe();
        }

        public HubDef OnDirective(OnDirective onDirective)
        {
            createOnDirectives();

            _onDirectives.Add(onDirective);
            return this;
        }

        public HubDefType? Type()
        {
            // EnumOrNull gives null when the Type key is absent. Callers must therefore tell "not
            // set" apart from every HubDefType value.
            return Properties.EnumOrNull<HubDefType>(Names.Type);
        }

        public HubDef Type(HubDefType hubDefType)
        {
            Properties.Enum(Names.Type, hubDefType);
            return this;
        }

        [Bindable(true), EntityDefEditor(false, true)]
        public string EntityDef()
        {
            // Holds only a string. Nothing here checks that the string names an existing entity
            // definition.
            return Properties.String(Names.EntityDef);
        }

        public HubDef EntityDef(string entityDef)
        {
            Properties.String(Names.EntityDef, entityDef);
            return this;
        }

        public string DefaultNewStep()
        {
            // Holds a plain string and not a reference to an entry in Steps. Nothing here checks
            // that it matches a step, and removing a step does not clear it.
            return Properties.String(Names.DefaultNewStep);
        }

        public HubDef DefaultNewStep(string step)
        {
            Properties.String(Names.DefaultNewStep, step);
            return this;
        }

        public HubDef Start(Start start)
        {
            createStarts();

            // HubDef does no duplicate check, so the same start can be added twice if the
            // collection's Add allows it.
            _starts.Add(start);
            return this;
        }

        private void createStarts()
        {
            // Called by Start and by Prepare. If the field already holds a collection, that
            // collection is kept.
            if (_starts == null)
                _starts = new StartCollection(Properties.New(Names.Starts));
        }

        public HubDef RemoveStart(Start start)
        {
            // The collection must already exist, from an earlier add, a load or Prepare, because
            // the field is dereferenced without a null check.
            _starts.Remove(start);
            return this;
        }

        public IOrdered<Start> Starts()
        {
            // Reads through NullSafe and does not create the Starts node.
            return _starts.NullSafe();
        }

        public IOrdered<ItemBehavior> ItemBehaviors()
        {
            return _itemBehaviors.NullSafe();
        }

        /// <summary>
        /// Creates the ItemBehaviors node on first use and then appends.
        /// </summary>
        public HubDef ItemBehavior(ItemBehavior itemBehavior)
        {
            createItemBehaviors();

            _itemBehaviors.Add(itemBehavior);
            return this;
        }

        private void createItemBehaviors()
        {
            if (_itemBehaviors == null)
                _itemBehaviors = new ItemBehaviorCollection(Properties.New(Names.ItemBehaviors));
        }

        public HubDef Actor(Actor actor)
        {
            createActors();

            _actors.Add(actor);
            return this;
        }

        private void createActors()
        {
            if (_actors == null)
                _actors = new ActorCollection(Properties.New(Names.Actors));
        }

        public HubDef RemoveActor(Actor actor)
        {
            // Has the same precondition as RemoveStart: the actor list must already exist.
            _actors.Remove(actor);
            return this;
        }

        public IOrdered<Actor> Actors()
        {
            return _actors.NullSafe();
        }

        public HubDef Step(Step step)
        {
            // Creates the Steps node on first use, so a definition without steps carries no Steps
            // key until the first add.
            createSteps();

            _steps.Add(step);
            return this;
        }

        private void createSteps()
        {
            if (_steps == null)
                _steps = new StepCollection(Properties.New(Names.Steps));
        }

        public HubDef RemoveStep(Step step)
        {
            // Dereferences the field directly, so steps must have been added, loaded or prepared
            // first.
            _steps.Remove(step);
            return this;
        }

        public IOrdered<Step> Steps()
        {
            return _steps.NullSafe();
        }

        public HubDef ViewDef(ViewDef viewDef)
        {
            // Creates the ViewDefs node on first use and then appends.
            createViewDefs();

            _viewDefs.Add(viewDef);
            return this;
        }

        private void createViewDefs()
        {
            if (_viewDefs == null)
                _viewDefs = new ViewDefCollection(Properties.New(Names.ViewDefs));
        }

        private void createVariableSets()
        {
            // Only Prepare calls this helper; VariableSet repeats the same check inline. Both must
            // use the same key and collection type.
            if (_variableSets == null)
                _variableSets = new PropertiedCollection<VariableSet>(Properties.New(Names.VariableSets));
        }

        private void createDirectiveSets()
        {
            // Only Prepare calls this helper; DirectiveSet repeats the check inline.
            if (_directiveSets == null)
                _directiveSets = new PropertiedCollection<DirectiveSet>(Properties.New(Names.DirectiveSets));
        }

        private void createEmbeddedWorksheets()
        {
            // Only Prepare calls this helper; EmbeddedWorksheet repeats the check inline.
            if (_embeddedWorksheets == null)
                _embeddedWorksheets = new PropertiedCollection<EmbeddedWorksheet>(Properties.New(Names.EmbeddedWorksheets));
        }

        private void createImportDefs()
        {
            // Only Prepare calls this helper; ImportDef repeats the check inline.
            if (_importDefs == null)
                _importDefs = new PropertiedCollection<ImportDef>(Properties.New(Names.ImportDefs));
        }

        private void createOnDirectives()
        {
            // Shared by OnDirective and Prepare.
            if (_onDirectives == null)
                _onDirectives = new OnDirectiveCollection(Properties.New(Names.OnDirectives));
        }

        public HubDef RemoveViewDef(ViewDef viewDef)
        {
            // Needs an existing collection. The field is used without a null check.
            _viewDefs.Remove(viewDef);
            return this;
        }

        [Bindable(true)]
        public IOrdered<ViewDef> ViewDefs()
        {
            return _viewDefs.NullSafe();
        }

        public HubDef MapDef(MapDef mapDef)
        {
            createMapDefs();

            _mapDefs.Add(mapDef);
            return this;
        }

        private void createMapDefs()
        {
            if (_mapDefs == null)
                _mapDefs = new MapDefCollection(Properties.New(Names.MapDefs));
        }

        public HubDef RemoveMapDef(MapDef mapDef)
        {
            // Needs an existing collection, from an add, a load or Prepare.
            _mapDefs.Remove(mapDef);
            return this;
        }

        [Bindable(true)]
        public IOrdered<MapDef> MapDefs()
        {
            // Reads through NullSafe, so nothing is created on read.
            return _mapDefs.NullSafe();
        }

        public HubDef Query(Query query)
        {
            createQueries();

            _queries.Add(query);
            return this;
        }

        private void createQueries()
        {
            if (_queries == null)
                _queries = new QueryCollection(Properties.New(Names.Queries));
        }

        public HubDef RemoveQuery(Query query)
        {
            // Needs an existing collection. The field is used without a null check.
            _queries.Remove(query);
            return this;
        }

        [Bindable(true)]
        public IOrdered<Query> Queries()
        {
            return _queries.NullSafe();
        }

        public HubDef PortableView(PortableView portableView)
        {
            createPortableViews();

            _portableViews.Add(portableView);
            return this;
        }

        private void createPortableViews()
        {
            if (_portableViews == null)
                _portableViews = new PortableViewCollection(Properties.New(Names.PortableViews));
        }

        public HubDef RemovePortableView(PortableView portableView)
        {
            // Needs an existing collection, from an add, a load or Prepare.
            _portableViews.Remove(portableView);
            return this;
        }

        public IOrdered<PortableView> PortableViews()
        {
            return _portableViews.NullSafe();
        }

        /// <summary>
        /// The field is replaced by a new Inflow built over the argument's own property collection.
        /// That collection is also stored under the Inflow key, so the value survives a reload.
        /// </summary>
        public HubDef Inflow(Inflow inflow)
        {
            createInflow();

            // Unlike the other object setters, this one reads the argument's Properties directly
            // instead of going through UpdateObjectIfNull, so the argument must not be null.
            _inflow = new Inflow(inflow.Properties);
            Properties.Properties(Names.Inflow, inflow.Properties);
            return this;
        }

        public Inflow Inflow()
        {
            // Returns null until Inflow is set, an Inflow node is loaded, or Prepare runs
            // createInflow.
            return _inflow;
        }

        private void createInflow()
        {
            // Uses Inflow's own parameterless constructor and writes nothing under the Inflow key.
            // Unlike the list helpers, the object made here is therefore not part of the stored
            // tree.
            if (_inflow == null)
                _inflow = new Inflow();
        }

        public HubDef Event(Event event_)
        {
            // Events is not among the helpers that Prepare calls, so this node appears only on the
            // first add or when it is loaded.
            createEvents();
            _events.Add(event_);
            return this;
        }

        private void createEvents()
        {
            if (_events == null)
                _events = new EventCollection(Properties.New(Names.Events));
        }

        public HubDef RemoveEvent(Event event_)
        {
            // Needs an existing Events collection. Prepare does not create one, so only an earlier
            // add or a load satisfies this.
            _events.Remove(event_);
            return this;
        }

        public IOrdered<Event> Events()
        {
            return _events.NullSafe();
        }

        public HubDef OnEvent(OnEvent onEvent)
        {
            // Creates the OnEvents node on first use and then appends.
            createOnEvents();

            _onEvents.Add(onEvent);
            return this;
        }

        private void createOnEvents()
        {
            if (_onEvents == null)
                _onEvents = new OnEventCollection(Properties.New(Names.OnEvents));
        }

        public HubDef RemoveOnEvent(OnEvent onEvent)
        {
            // Needs an existing collection. The field is used without a null check.
            _onEvents.Remove(onEvent);
            return this;
        }

        public IOrdered<OnEvent> OnEvents()
        {
            return _onEvents.NullSafe();
        }

        public LogDef LogDef()
        {
            return _logDef;
        }

        public HubDef LogDef(LogDef logDef)
        {
            _logDef = logDef;
            // Caches the object and stores the collection derived from it, in the same order as
            // the other object setters.
            Properties.Properties(Names.LogDef, logDef.UpdateObjectIfNull(x => x.Properties));
            return this;
        }

        [Bindable(true)]
        public HubDefMove Move()
        {
            return _move;
        }

        public HubDef Move(HubDefMove move)
        {
            _move = move;
            // Updates the cache and the store together so that the Move getter and a reload agree.
            Properties.Properties(Names.Move, move.UpdateObjectIfNull(x=>x.Properties));
            return this;
        }
        
        [Bindable(true)]
        public bool EnableDynamicAttributes()
        {
            // An unset key reads as false because of the false default.
            return Properties.BoolOrDefault(Names.EnableDynamicAttributes, false).Value;
        }

        public HubDef EnableDynamicAttributes(bool enableDynamicAttributes)
        {
            // Unlike the other flag setters, this one passes a third argument, false, to Bool.
            // Reading still falls back to false when the key is missing.
            Properties.Bool(Names.EnableDynamicAttributes, enableDynamicAttributes, false);
            return this;
        }

        public Chronicle Chronicle()
        {
            return _chronicle;
        }

        public HubDef Chronicle(Chronicle chronicle)
        {
            _chronicle = chronicle;
            // Updates the cache and the stored Chronicle child together.
            Properties.Properties(Names.Chronicle, chronicle.UpdateObjectIfNull(x => x.Properties));
            return this;
        }

        public Sharing Sharing()
        {
            return _sharing;
        }

        public HubDef Sharing(Sharing sharing)
        {
            _sharing = sharing;
            // Updates the cache and the stored Sharing child together.
            Properties.Properties(Names.Sharing, sharing.UpdateObjectIfNull(x => x.Properties));
            return this;
        }

        public HubDef Log(Log log)
        {
            // Creates the Logs node on first use and then appends.
            createLogs();
            _logs.Add(log);
            return this;
        }

        private void createLogs()
        {
            if (_logs == null)
                _logs = new LogCollection(Properties.New(Names.Logs));
        }

        public HubDef RemoveLog(Log log)
        {
            // Needs an existing collection, from an add, a load or Prepare.
            _logs.Remove(log);
            return this;
        }

        public IOrdered<Log> Logs()
        {
            return _logs.NullSafe();
        }

        public Parenting Parenting()
        {
            return _parenting;
        }

        public HubDef Parenting(Parenting parenting)
        {
            _parenting = parenting;
            // Updates the cache and the stored Parenting child together.
            Properties.Properties(Names.Parenting, parenting.UpdateObjectIfNull(x => x.Properties));
            return this;
        }

        public ChildInsert ChildInsert()
        {
            return _childInsert;
        }

        public HubDef ChildInsert(ChildInsert childInsert)
        {
            _childInsert = childInsert;
            // Updates the cache and the stored ChildInsert child together.
            Properties.Properties(Names.ChildInsert, childInsert.UpdateObjectIfNull(x => x.Properties));
            return this;
        }

        public string ImportExportConfiguration()
        {
            // Kept as a plain string in Properties and not parsed here.
            return Properties.String(Names.ImportExportConfiguration);
        }

        public HubDef ImportExportConfiguration(string importExportConfiguration)
        {
            Properties.String(Names.ImportExportConfiguration, importExportConfiguration);
            return this;
        }

        public Questionnaire Questionnaire()
        {
            // Unlike the other object getters, this one never returns null. The first read creates
            // a default Questionnaire through the setter, which also writes its collection under
            // the Questionnaire key, so merely reading this value changes the stored tree.
            if (_questionnaire == null)
                Questionnaire(new Questionnaire());

            return _questionnaire;
        }

        public HubDef Questionnaire(Questionnaire questionnaire)
        {
            _questionnaire = questionnaire;
            // Called by the getter for its lazy default and by callers directly.
            Properties.Properties(Names.Questionnaire, questionnaire.UpdateObjectIfNull(x => x.Properties));
            return this;
        }

        public string SendSubject()
        {
            return Properties.String(Names.SendSubject);
        }

        public HubDef SendSubject(string subject)
        {
            Properties.String(Names.SendSubject, subject);
            return this;
        }

        [Bindable(true)]
        public cost.Cost Cost()
        {
            return _cost;
        }

        public HubDef Cost(cost.Cost cost)
        {
            // Here the store is written before the field is assigned, the reverse of most setters.
            // Once the call returns, both hold the new value either way.
            Properties.Properties(Names.Cost, cost.UpdateObjectIfNull(x => x.Properties));
            _cost = cost;
            return this;
        }
        
        public ItemsForm ItemsForm()
        {
            return _itemsForm;
        }

        public HubDef ItemsForm(ItemsForm itemsForm)
        {
            _itemsForm = itemsForm;
            // Updates the cache and the stored ItemsForm child together.
            Properties.Properties(Names.ItemsForm, itemsForm.UpdateObjectIfNull(x => x.Properties));
            return this;
        }
        
        public HubDef Processor(Processor processor)
        {
            // Creates the Processors node on first use and then appends.
            createProcessors();

            _processors.Add(processor);
            return this;
        }

        private void createProcessors()
        {
            if (_processors == null)
                _processors = new ProcessorCollection(Properties.New(Names.Processors));
        }

        private void createActivities()
        {
            // Only Prepare calls this helper; Activity repeats the same check inline.
            if (_activities == null)
                _activities = new ActivityCollection(Properties.New(Names.Activities));
        }

        private void createRequests()
        {
            // Shared by Request and Prepare.
            if (_requests == null)
                _requests = new RequestCollection(Properties.New(Names.Requests));
        }

        public HubDef RemoveProcessor(Processor processor)
        {
            // Needs an existing collection. The field is used without a null check.
            _processors.Remove(processor);
            return this;
        }

        private void createDocumentSources() 
        {
            // Only Prepare calls this helper; DocumentSource repeats the same check inline.
            if (_documentSources == null)
                _documentSources = new DocumentSourceCollection(Properties.New(Names.DocumentSources));
        }
        
        public ProcessorCollection Processors()
        {
            // Returns the concrete field instead of a NullSafe view. The result is null until a
            // processor is added, Prepare runs, or a Processors node is loaded.
            return _processors;
        }

        public Permission SharePermission()
        {
            // Each permission getter returns its cached field as is. Null means that permission
            // was never set on this definition or loaded from its tree.
            return _sharePermission;
        }

        public Permission SendPermission()
        {
            return _sendPermission;
        }

        public Permission EditPermission()
        {
            return _editPermission;
        }

        public Permission ViewPermission()
        {
            return _viewPermission;
        }

        public Permission ProcessPermission()
        {
            return _processPermission;
        }

        public Permission DeletePermission()
        {
            return _deletePermission;
        }

        public Permission HistoryPermission()
        {
            return _historyPermission;
        }

        public Permission CreateReportPermission()
        {
            return _createReportPermission;
        }

        public Permission ImportPermission()
        {
            return _importPermission;
        }

        public Permission ExportPermission()
        {
            return _exportPermission;
        }

        public Permission ReportsPermission()
        {
            return _reportsPermission;
        }

        public Permission RequestsPermission()
        {
            return _requestsPermission;
        }


        public Permission CopyPermission()
        {
            return _copyPermission;
        }

        public Permission CreateFolderPermission()
        {
            return _createFolderPermission;
        }

        public Permission DeleteFolderPermission()
        {
            return _deleteFolderPermission;
        }

        public Permission EditFolderPermission()
        {
            return _editFolderPermission;
        }

        public Permission ViewFolderPermission()
        {
            return _viewFolderPermission;
        }

        public Permission SendFolderLinkPermission()
        {
            return _sendFolderLinkPermission;
        }

        public Permission CreateRequestPermission()
        {
            return _createRequestPermission;
        }

        public Permission RestorePermission()
        {
            return _restorePermission;
        }

        public Permission HardDeletePermission()
        {
            return _hardDeletePermission;
        }

        public HubDef SharePermission(Permission sharePermission)
        {
            _sharePermission = sharePermission;
            // Every permission setter follows this pattern: cache the object, then store the
            // collection that UpdateObjectIfNull derives from it under the permission's own key,
            // so onPropertiesSet can rebuild it later.
            Properties.Properties(Names.SharePermission, sharePermission.UpdateObjectIfNull(x => x.Properties));
            return this;
        }

        public HubDef SendPermission(Permission sendPermission)
        {
            _sendPermission = sendPermission;
            Properties.Properties(Names.SendPermission, sendPermission.UpdateObjectIfNull(x => x.Properties));
            return this;
        }

        public HubDef EditPermission(Permission editPermission)
        {
            _editPermission = editPermission;
            Properties.Properties(Names.EditPermission, editPermission.UpdateObjectIfNull(x => x.Properties));
            return this;
        }

        public HubDef ViewPermission(Permission viewPermission)
        {
            _viewPermission = viewPermission;
            Properties.Properties(Names.ViewPermission, viewPermission.UpdateObjectIfNull(x => x.Properties));
            return this;
        }

        public HubDef ProcessPermission(Permission processPermission)
        {
            _processPermission = processPermission;
            Properties.Properties(Names.ProcessPermission, processPermission.UpdateObjectIfNull(x => x.Properties));
            return this;
        }

        public HubDef DeletePermission(Permission deletePermission)
        {
            _deletePermission = deletePermission;
            Properties.Properties(Names.DeletePermission, deletePermission.UpdateObjectIfNull(x => x.Properties));
            return this;
        }

        public HubDef HistoryPermission(Permission historyPermission)
        {
            _historyPermission = historyPermission;
            Properties.Properties(Names.HistoryPermission, historyPermission.UpdateObjectIfNull(x => x.Properties));
            return this;
        }

        public HubDef CreateReportPermission(Permission createReportPermission)
        {
            _createReportPermission = createReportPermission;
            Properties.Properties(Names.CreateReportPermission, createReportPermission.UpdateObjectIfNull(x => x.Properties));
            return this;
        }

        public HubDef ImportPermission(Permission importPermission)
        {
            _importPermission = importPermission;
            Properties.Properties(Names.ImportPermission, importPermission.UpdateObjectIfNull(x => x.Properties));
            return this;
        }

        public HubDef ExportPermission(Permission exportPermission)
        {
            _exportPermission = exportPermission;
            Properties.Properties(Names.ExportPermission, exportPermission.UpdateObjectIfNull(x => x.Properties));
            return this;
        }

        public HubDef ReportsPermission(Permission reportsPermission)
        {
            _reportsPermission = reportsPermission;
            Properties.Properties(Names.ReportsPermission, reportsPermission.UpdateObjectIfNull(x => x.Properties));
            return this;
        }

        public HubDef RequestsPermission(Permission requestsPermission)
        {
            _requestsPermission = requestsPermission;
            Properties.Properties(Names.RequestsPermission, requestsPermission.UpdateObjectIfNull(x => x.Properties));
            return this;
        }
         public HubDef CreateRequestPermission(Permission createRequestPermission)
        {
            _createRequestPermission = createRequestPermission;
            // Uses the same cache-then-store pattern under the CreateRequestPermission key, which
            // onPropertiesSet also reads.
            Properties.Properties(Names.CreateRequestPermission, createRequestPermission.UpdateObjectIfNull(x => x.Properties));
            return this;
        }

        public HubDef CopyPermission(Permission copyPermission)
        {
            _copyPermission = copyPermission;
            Properties.Properties(Names.CopyPermission, copyPermission.UpdateObjectIfNull(x => x.Properties));
            return this;
        }
        public HubDef CreateFolderPermission(Permission createFolderPermission)
        {
            _createFolderPermission = createFolderPermission;
            Properties.Properties(Names.CreateFolderPermission, createFolderPermission.UpdateObjectIfNull(x => x.Properties));
            return this;
        }

        public HubDef EditFolderPermission(Permission editFolderPermission)
        {
            _editFolderPermission = editFolderPermission;
            Properties.Properties(Names.EditFolderPermission, editFolderPermission.UpdateObjectIfNull(x => x.Properties));
            return this;
        }

        public HubDef DeleteFolderPermission(Permission deleteFolderPermission)
        {
            _deleteFolderPermission = deleteFolderPermission;
            Properties.Properties(Names.DeleteFolderPermission, deleteFolderPermission.UpdateObjectIfNull(x => x.Properties));
            return this;
        }
        public HubDef ViewFolderPermission(Permission viewFolderPermission)
        {
            _viewFolderPermission = viewFolderPermission;
            Properties.Properties(Names.ViewFolderPermission, viewFolderPermission.UpdateObjectIfNull(x => x.Properties));
            return this;
        }
        public HubDef SendFolderLinkPermission(Permission sendFolderLinkPermission)
        {
            _sendFolderLinkPermission = sendFolderLinkPermission;
            Properties.Properties(Names.SendFolderLinkPermission, sendFolderLinkPermission.UpdateObjectIfNull(x => x.Properties));
            return this;
        }

        public HubDef RestorePermission(Permission restorePermission)
        {
            _restorePermission = restorePermission;
            Properties.Properties(Names.RestorePermission, restorePermission.UpdateObjectIfNull(x => x.Properties));
            return this;
        }

        public HubDef HardDeletePermission(Permission hardDeletePermission)
        {
            _hardDeletePermission = hardDeletePermission;
            Properties.Properties(Names.HardDeletePermission, hardDeletePermission.UpdateObjectIfNull(x => x.Properties));
            return this;
        }

        public HubDef LogAction(LogAction logAction)
        {
            // Creates the LogActions node on first use and then appends.
            createLogActions();

            _logActions.Add(logAction);
            return this;
        }

        private void createLogActions()
        {
            if (_logActions == null)
                _logActions = new LogActionCollection(Properties.New(Names.LogActions));
        }

        public HubDef RemoveLogAction(LogAction logAction)
        {
            // Creates the collection first, so removing from a definition that has no log actions
            // does not dereference a null field. It does, however, add an empty LogActions node.
            createLogActions();

            _logActions.Remove(logAction);
            return this;
        }

        [Bindable(true)]
        public LogActionCollection LogActions()
        {
            // Unlike most list getters, this one creates the collection and returns the concrete
            // type. Even a read therefore adds a LogActions node, and the result is never null.
            createLogActions();
            return _logActions;
        }

        public HubDef Form(Form form)
        {
            // Creates the Forms node on first use and then appends.
            createForms();

            _forms.Add(form);
            return this;
        }

        private void createForms()
        {
            if (_forms == null)
                _forms = new FormCollection(Properties.New(Names.Forms));
        }

        public HubDef RemoveForm(Form form)
        {
            // Needs an existing collection. The field is used without a null check.
            _forms.Remove(form);
            return this;
        }

        [Bindable(true)]
        public IOrdered<Form> Forms()
        {
            return _forms.NullSafe();
        }

        public HubDef DataConstraint(DataConstraint dataConstraint)
        {
            createDataConstraints();
            _dataConstraints.Add(dataConstraint);
            return this;
        }

        private void createDataConstraints()
        {
            if (_dataConstraints == null)
                _dataConstraints =
                    new dataconstraint.DataConstraintCollection(Properties.New(Names.DataConstraints));
        }

        public HubDef RemoveDataConstraint(DataConstraint dataConstraint)
        {
            // Needs an existing collection, from an add, a load or Prepare.
            _dataConstraints.Remove(dataConstraint);
            return this;
        }

        public IOrdered<DataConstraint> DataConstraints()
        {
            return _dataConstraints.NullSafe();
        }

        
        public Send Send()
        {
            return _send;
        }

        public HubDef Send(Send send)
        {
            // Updates the cache and the stored Send child together.
            _send = send;
            Properties.Properties(Names.Send, send.UpdateObjectIfNull(x => x.Properties));
            return this;
        }

        
        public IOrdered<VariableSet> VariableSets()
        {
            return _variableSets.NullSafe();
        }

        public HubDef VariableSet(VariableSet variableSet)
        {
            // Repeats createVariableSets inline; both build over the VariableSets key.
            if (_variableSets == null)
                _variableSets = new PropertiedCollection<VariableSet>(Properties.New(Names.VariableSets));
            _variableSets.Add(variableSet);
            return this;
        }

        public IOrdered<DirectiveSet> DirectiveSets()
        {
            return _directiveSets.NullSafe();
        }

        public HubDef DirectiveSet(DirectiveSet directiveSet)
        {
            // Repeats createDirectiveSets inline; both build over the DirectiveSets key.
            if (_directiveSets == null)
                _directiveSets = new PropertiedCollection<DirectiveSet>(Properties.New(Names.DirectiveSets));
            _directiveSets.Add(directiveSet);
            return this;
        }

        public IOrdered<EmbeddedWorksheet> EmbeddedWorksheets()
        {
            return this._embeddedWorksheets.NullSafe();
        }

        public HubDef EmbeddedWorksheet(EmbeddedWorksheet embeddedWorksheet)
        {
            // Repeats createEmbeddedWorksheets inline; both build over the EmbeddedWorksheets key.
            if (_embeddedWorksheets == null)
                _embeddedWorksheets = new PropertiedCollection<EmbeddedWorksheet>(Properties.New(Names.EmbeddedWorksheets));

            _embeddedWorksheets.Add(embeddedWorksheet);
            return this;
        }

        public IOrdered<ImportDef> ImportDefs()
        {
            return this._importDefs.NullSafe();
        }

        public HubDef ImportDef(ImportDef importDef)
        {
            // Repeats createImportDefs inline; both build over the ImportDefs key.
            if (_importDefs == null)
                _importDefs = new PropertiedCollection<ImportDef>(Properties.New(Names.ImportDefs));

            _importDefs.Add(importDef);
            return this;
        }

        [Bindable(true)]
        public IOrdered<DataExchange> DataExchanges() 
        {
            // Reads through NullSafe, so no DataExchanges node is created on read.
            return this._dataExchanges.NullSafe();
        }

        public HubDef DataExchange (DataExchange dataExchange)
        {
            // Creates the DataExchanges node on first use and then appends.
            createDataExchanges();
            _dataExchanges.Add(dataExchange);
            return this;
        }
            
        public HubDef RemoveDataExchange (DataExchange dataExchange) 
        {
            // The null-conditional call makes this a no-op when no data exchange was ever added,
            // loaded or prepared. It also adds no node.
            _dataExchanges?.Remove(dataExchange);
            return this;
        }

        private void createDataExchanges()
        {
            if (_dataExchanges == null)
                _dataExchanges = new DataExchangeCollection(Properties.New(Names.DataExchanges));
        }

        public IOrdered<Approval> Approvals()
        {
            return _approvals.NullSafe();
        }

        public HubDef Approval(Approval approval)
        {
            // Creates the Approvals node on first use and then appends.
            createApprovals();
            _approvals.Add(approval);
            return this;
        }

        public bool? UseProcessCopy()
        {
            // This is a three-state flag. The default passed to BoolOrDefault is null and .Value
            // is not taken, so a missing key reads as null rather than false. A stored true or
            // false comes back as true or false.
            return Properties.BoolOrDefault(Names.UseProcessCopy, null);
        }

        public HubDef UseProcessCopy(bool? useProcessCopy)
        {
            // Takes a nullable value, matching the three-state getter.
            Properties.Bool(Names.UseProcessCopy, useProcessCopy);
            return this;
        }

        public bool? UseCompleteEvent()
        {
            // Follows the same three-state rule as UseProcessCopy, so an unset key reads as null.
            return Properties.BoolOrDefault(Names.UseCompleteEvent, null);
        }

        public HubDef UseCompleteEvent(bool? useCompleteEvent)
        {
            Properties.Bool(Names.UseCompleteEvent, useCompleteEvent);
            return this;
        }

        public string ProcessSourceLabelPath()
        {
            // Held as a plain string path. Nothing here resolves it or checks it against the
            // entity definition.
            return Properties.String(Names.ProcessSourceLabelPath);
        }

        public HubDef ProcessSourceLabelPath(string processSourceLabelPath)
        {
            Properties.String(Names.ProcessSourceLabelPath, processSourceLabelPath);
            return this;
        }

        public string HistoryTitleAttributePath()
        {
            // Also held as a plain string path with no checking here.
            return Properties.String(Names.HistoryTitleAttributePath);
        }

        public HubDef HistoryTitleAttributePath(string historyTitleAttributePath)
        {
            Properties.String(Names.HistoryTitleAttributePath, historyTitleAttributePath);
            return this;
        }


        public HubDef RemoveApproval(Approval approval)
        {
            // Needs an existing collection. The field is used without a null check.
            _approvals.Remove(approval);
            return this;
        }

        private void createApprovals()
        {
            // Shared by Approval and Prepare.
            if (_approvals == null)
                _approvals = new ApprovalCollection(Properties.New(Names.Approvals));
        }

        private void createFunctions()
        {
            // Only Prepare calls this helper; Function repeats the same check inline.
            if (_functions == null)
                _functions = new FunctionCollection(Properties.New(Names.Functions));
        }

        public HubContainer Container()
        {
            return _container;
        }

        public HubDef Container(HubContainer container)
        {
            // Here the store is written before the field is assigned. Once the call returns, both
            // hold the new value.
            Properties.Properties(Names.Container, container.UpdateObjectIfNull(x => x.Properties));
            _container = container;
            return this;
        }

        [Bindable(true)]
        public ItemNavigatorDef ItemNavigator()
        {
            // A single setting stored as a collection: the getter returns its first item, or null
            // when the collection is absent or empty.
            return _itemNavigator?.FirstOrDefault();
        }

        public HubDef ItemNavigator(ItemNavigatorDef itemNavigator)
        {
            // Clears any earlier entry first, so the collection holds at most one item. For
            // example, setting A and then B leaves only B, and setting null leaves the node in
            // place but empty, so the getter returns null.
            _itemNavigator?.Clear();

            if (itemNavigator != null)
            {
                // The node is created only for a non-null argument, using the literal that matches
                // Names.ItemNavigator.
                if (_itemNavigator == null)
                    _itemNavigator = new PropertiedCollection<ItemNavigatorDef>(Properties.New("ItemNavigator"));

                _itemNavigator.Add(itemNavigator);
            }

            return this;
        }
        
        [Bindable(true)]
        public MultiEdit MultiEdit()
        {
            return _multiEdit;
        }

        public HubDef MultiEdit(MultiEdit multiEdit)
        {
            // Here the store is written before the field is assigned. Once the call returns, both
            // hold the new value.
            Properties.Properties(Names.MultiEdit, multiEdit.UpdateObjectIfNull(x => x.Properties));
            _multiEdit = multiEdit;
            return this;
        }

        /// <summary>
        /// Hidden from binding. This list is stored under a literal key that has no entry in Names,
        /// so the getter and setter must keep the same text.
        /// </summary>
        [Bindable(false)]
        public IEnumerable<string> CostAttributeNotificationSuppressionEntityDefs()
        {
            return Properties.Strings("CostAttributeNotificationSuppressionEntityDefs", false);
        }
        
        public HubDef CostAttributeNotificationSuppressionEntityDefs(IEnumerable<string> entityDefs)
        {
            // Stores the list under the same literal key that the getter reads.
            Properties.Strings("CostAttributeNotificationSuppressionEntityDefs", entityDefs, false);
            return this;
        }
        
        [Bindable(true)]
        public CommandChronology CommandChronology()
        {
            return _commandChronology;
        }

        public HubDef CommandChronology(CommandChronology commandChronology)
        {
            // Here the store is written before the field is assigned. Once the call returns, both
            // hold the new value.
            Properties.Properties(Names.CommandChronology, commandChronology.UpdateObjectIfNull(x => x.Properties));
            _commandChronology = commandChronology;
            return this;
        }
        
        /// <summary>
        /// Rebuilds each cached wrapper field from the property tree that was just assigned. This
        /// is the only place a loaded definition gets its typed fields, so every new object or list
        /// setting must also be added here, otherwise it is saved but reads back as null after a
        /// reload.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();


            // Each block looks up one child key. When the key is present, the wrapper is rebuilt
            // over that child. When it is absent, the field is left as it was and is not reset to
            // null, so a value set before a reload can remain.
            PropertyCollection starts = Properties.Properties(Names.Starts);
            if (starts != null)
                _starts = new StartCollection(starts);

            PropertyCollection actors = Properties.Properties(Names.Actors);
            if (actors != null)
                _actors = new ActorCollection(actors);

            PropertyCollection steps = Properties.Properties(Names.Steps);
            if (steps != null)
                _steps = new StepCollection(steps);

            PropertyCollection viewDefs = Properties.Properties(Names.ViewDefs);
            if (viewDefs != null)
                _viewDefs = new ViewDefCollection(viewDefs);


            PropertyCollection queries = Properties.Properties(Names.Queries);
            if (queries != null)
                _queries = new QueryCollection(queries);

            PropertyCollection mapDefs = Properties.Properties(Names.MapDefs);
            if (mapDefs != null)
                _mapDefs = new MapDefCollection(mapDefs);

            PropertyCollection portableViews = Properties.Properties(Names.PortableViews);
            if (portableViews != null)
                _portableViews = new PortableViewCollection(portableViews);

            // This builds Inflow over the stored child. createInflow, by contrast, makes an Inflow
            // with no stored node.
            PropertyCollection inflow = Properties.Properties(Names.Inflow);
            if (inflow != null)
                _inflow = new Inflow(inflow);

            PropertyCollection events = Properties.Properties(Names.Events);
            if (events != null)
                _events = new EventCollection(events);

            PropertyCollection onEvents = Properties.Properties(Names.OnEvents);
            if (onEvents != null)
                _onEvents = new OnEventCollection(onEvents);

            PropertyCollection logDef = Properties.Properties(Names.LogDef);
            if (logDef != null)
                _logDef = new LogDef(logDef);

            PropertyCollection chronicle = Properties.Properties(Names.Chronicle);
            if (chronicle != null)
                _chronicle = new Chronicle(chronicle);

            PropertyCollection sharing = Properties.Properties(Names.Sharing);
            if (sharing != null)
                _sharing = new Sharing(sharing);

            PropertyCollection logs = Properties.Properties(Names.Logs);
            if (logs != null)
                _logs = new LogCollection(logs);

            PropertyCollection parenting = Properties.Properties(Names.Parenting);
            if (parenting != null)
                _parenting = new Parenting(parenting);

            PropertyCollection childInsert = Properties.Properties(Names.ChildInsert);
            if (childInsert != null)
                _childInsert = new ChildInsert(childInsert);

            PropertyCollection itemBehaviors = Properties.Properties(Names.ItemBehaviors);
            if (itemBehaviors != null)
                _itemBehaviors = new ItemBehaviorCollection(itemBehaviors);

            PropertyCollection documentSources = Properties.Properties(Names.DocumentSources);
            if (documentSources != null)
                _documentSources = new DocumentSourceCollection(documentSources);
            // The permission blocks follow the same rule: each Permission wraps its own child
            // collection, and a missing key leaves the field unchanged.
            PropertyCollection sharePermission = Properties.Properties(Names.SharePermission);

            if (sharePermission != null)
                _sharePermission = new Permission(sharePermission);

            PropertyCollection sendPermission = Properties.Properties(Names.SendPermission);

            if (sendPermission != null)
                _sendPermission = new Permission(sendPermission);

            PropertyCollection editPermission = Properties.Properties(Names.EditPermission);

            if (editPermission != null)
                _editPermission = new Permission(editPermission);

            PropertyCollection viewPermission = Properties.Properties(Names.ViewPermission);

            if (viewPermission != null)
                _viewPermission = new Permission(viewPermission);

            PropertyCollection processPermission = Properties.Properties(Names.ProcessPermission);

            if (processPermission != null)
                _processPermission = new Permission(processPermission);

            PropertyCollection deletePermission = Properties.Properties(Names.DeletePermission);

            if (deletePermission != null)
                _deletePermission = new Permission(deletePermission);

            PropertyCollection historyPermission = Properties.Properties(Names.HistoryPermission);

            if (historyPermission != null)
                _historyPermission = new Permission(historyPermission);

            PropertyCollection createReportPermission = Properties.Properties(Names.CreateReportPermission);

            if (createReportPermission != null)
                _createReportPermission = new Permission(createReportPermission);

            PropertyCollection importPermission = Properties.Properties(Names.ImportPermission);

            if (importPermission != null)
                _importPermission = new Permission(importPermission);

            PropertyCollection exportPermission = Properties.Properties(Names.ExportPermission);

            if (exportPermission != null)
                _exportPermission = new Permission(exportPermission);

            PropertyCollection reportsPermission = Properties.Properties(Names.ReportsPermission);

            if (reportsPermission != null)
                _reportsPermission = new Permission(reportsPermission);

            PropertyCollection requestsPermission = Properties.Properties(Names.RequestsPermission);

            if (requestsPermission != null)
                _requestsPermission = new Permission(requestsPermission);

            PropertyCollection createRequestPermission = Properties.Properties(Names.CreateRequestPermission);

            if (createRequestPermission != null)
                _createRequestPermission = new Permission(createRequestPermission);

            PropertyCollection copyPermission = Properties.Properties(Names.CopyPermission);

            if (copyPermission != null)
                _copyPermission = new Permission(copyPermission);

            PropertyCollection createFolderPermission = Properties.Properties(Names.CreateFolderPermission);
            if (createFolderPermission != null)
                _createFolderPermission = new Permission(createFolderPermission);

            PropertyCollection editFolderPermission = Properties.Properties(Names.EditFolderPermission);
            if (editFolderPermission != null)
                _editFolderPermission = new Permission(editFolderPermission);

            PropertyCollection deleteFolderPermission = Properties.Properties(Names.DeleteFolderPermission);
            if (deleteFolderPermission != null)
                _deleteFolderPermission = new Permission(deleteFolderPermission);

            PropertyCollection viewFolderPermission = Properties.Properties(Names.ViewFolderPermission);
            if (viewFolderPermission != null)
                _viewFolderPermission = new Permission(viewFolderPermission);

            PropertyCollection sendFolderLinkPermission = Properties.Properties(Names.SendFolderLinkPermission);
            if (sendFolderLinkPermission != null)
                _sendFolderLinkPermission = new Permission(sendFolderLinkPermission);

            PropertyCollection restorePermission = Properties.Properties(Names.RestorePermission);
            if (restorePermission != null)
                _restorePermission = new Permission(restorePermission);

            PropertyCollection hardDeletePermission = Properties.Properties(Names.HardDeletePermission);
            if (hardDeletePermission != null)
                _hardDeletePermission = new Permission(hardDeletePermission);

            PropertyCollection itemsForm = Properties.Properties(Names.ItemsForm);
            if (itemsForm != null)
                _itemsForm = new ItemsForm(itemsForm);

            PropertyCollection logActions = Properties.Properties(Names.LogActions);
            if (logActions != null)
                _logActions = new LogActionCollection(logActions);

            PropertyCollection forms = Properties.Properties(Names.Forms);
            if (forms != null)
                _forms = new FormCollection(forms);

            PropertyCollection dataConstraints = Properties.Properties(Names.DataConstraints);
            if (dataConstraints != null)
                _dataConstraints = new DataConstraintCollection(dataConstraints);

            PropertyCollection send = Properties.Properties(Names.Send);
            if (send != null)
                _send = new Send(send);

            PropertyCollection variableSets = Properties.Properties(Names.VariableSets);
            if (variableSets != null)
                _variableSets = new PropertiedCollection<VariableSet>(variableSets);

            PropertyCollection directiveSets = Properties.Properties(Names.DirectiveSets);
            if (directiveSets != null)
                _directiveSets = new PropertiedCollection<DirectiveSet>(directiveSets);

            PropertyCollection embeddedWorksheets = Properties.Properties(Names.EmbeddedWorksheets);
            if (embeddedWorksheets != null)
                _embeddedWorksheets = new PropertiedCollection<EmbeddedWorksheet>(embeddedWorksheets);
            
            PropertyCollection importDefs = Properties.Properties(Names.ImportDefs);
            if (importDefs != null)
                _importDefs = new PropertiedCollection<ImportDef>(importDefs);

            // In new cost.Cost(cost), the first cost is resolved as the namespace because a type
            // name is expected there, while the argument is the local PropertyCollection.
            PropertyCollection cost = Properties.Properties(Names.Cost);
            if (cost != null)
                _cost = new cost.Cost(cost);

            // The local is named explicitCollection because explicit is a C# keyword and cannot be
            // used as a plain variable name.
            PropertyCollection explicitCollection = Properties.Properties(Names.Explicit);
            if (explicitCollection != null)
                _explicit = new Explicit(explicitCollection);

            PropertyCollection dataExchanges = Properties.Properties(Names.DataExchanges);
            if (dataExchanges != null)
                _dataExchanges = new DataExchangeCollection(dataExchanges);

            PropertyCollection approvals = Properties.Properties(Names.Approvals);
            if (approvals != null)
                _approvals = new ApprovalCollection(approvals);

            PropertyCollection contentRegions = Properties.Properties(Names.ContentRegions);
            if (contentRegions != null)
                _contentRegions = new ContentRegionCollection(contentRegions);

            PropertyCollection processors = Properties.Properties(Names.Processors);

             if (processors != null)
                _processors = new ProcessorCollection(processors);

             PropertyCollection activities = Properties.Properties(Names.Activities);

            if (activities != null)
                _activities = new ActivityCollection(activities);

            PropertyCollection requests = Properties.Properties(Names.Requests);

            if (requests != null)
                _requests = new RequestCollection(requests);

            PropertyCollection onDirectives = Properties.Properties(Names.OnDirectives);
            if (onDirectives != null)
                _onDirectives = new OnDirectiveCollection(onDirectives);

            PropertyCollection functions = Properties.Properties(Names.Functions);
            if (functions != null)
                _functions = new FunctionCollection(functions);

            // Loading a Questionnaire node here means the lazy default in the Questionnaire getter
            // is not created.
            PropertyCollection questionnaire = Properties.Properties(Names.Questionnaire);
            if (questionnaire != null)
                _questionnaire = new Questionnaire(questionnaire);

            PropertyCollection container = Properties.Properties(Names.Container);
            if (container != null)
                _container = new HubContainer(container);

            // This is the only load here that hands a factory, ItemNavigatorDefFactory.Create, to
            // the collection for building its items.
            PropertyCollection itemNavigatorDef = Properties.Properties(Names.ItemNavigator);
            if (itemNavigatorDef != null)
                _itemNavigator = new PropertiedCollection<ItemNavigatorDef>(itemNavigatorDef, ItemNavigatorDefFactory.Create);

            PropertyCollection multiEdit = Properties.Properties(Names.MultiEdit);
            if (multiEdit != null)
                _multiEdit = new MultiEdit(multiEdit);
            
            PropertyCollection documentSelector = Properties.Properties(Names.DocumentSelector);
            if (documentSelector != null)
                _documentSelector = new DocumentSelector(documentSelector);

            PropertyCollection previewDetailViewer = Properties.Properties(Names.PreviewDetailViewer);
            if (previewDetailViewer != null)
                _previewDetailViewer = new PreviewDetailViewer(previewDetailViewer);

            PropertyCollection move = Properties.Properties(Names.Move);
            if (move != null)
                _move = new HubDefMove(move);
            
            PropertyCollection commandChronology = Properties.Properties(Names.CommandChronology);
            if (commandChronology != null)
                _commandChronology = new CommandChronology(commandChronology);
        }

        /// <summary>
        /// Creates most list collections and an Inflow object before building, so later code can
        /// use those fields without null checks. Each helper touches only its own field and key and
        /// keeps anything already present, so the order of calls does not matter. Events, the item
        /// navigator list and every single-object setting other than Inflow are not created here.
        /// </summary>
        void IBuild.Prepare()
        {
            createActors();
            createApprovals();
            createForms();
            createDataConstraints();
            createItemBehaviors();
            createLogActions();
            createLogs();
            createMapDefs();
            createOnEvents();
            createPortableViews();
            createQueries();
            createStarts();
            createSteps();
            createViewDefs();
            createVariableSets();
            createDirectiveSets();
            createEmbeddedWorksheets();
            // createInflow writes nothing under the Inflow key, so unlike the lists, the Inflow
            // made here is not part of the stored tree.
            createInflow();
            createDataExchanges();
            createContentRegions();
            createProcessors();
            createActivities();
            createRequests();
            createDocumentSources();
            createOnDirectives();
            createFunctions();
            createImportDefs();

        }
    }
}
