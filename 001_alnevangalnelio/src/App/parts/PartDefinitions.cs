/*
 * Holds every kind of definition part (functions, forms, queries, steps, logs, actors and more) as
 * typed views over one property tree inherited from Propertied. Each collection field starts null.
 * An adder method creates it under a named child of Properties the first time it is used, and
 * later calls append to it. When a whole tree is loaded instead, onPropertiesSet rebuilds the
 * fields from children with those same names, so each name must match in both places.
 * GetPartDefinitions flattens everything except the schema items into one list of PartDefinition
 * wrappers for callers that treat all parts alike.
 */
using alnevan.galnelio.app.parts.schema;
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.definition;
using alnevan.galnelio.hub.definition.activity;
using alnevan.galnelio.hub.definition.approval;
using alnevan.galnelio.hub.definition.directive;
using alnevan.galnelio.hub.definition.function;
using alnevan.galnelio.hub.definition.form;
using alnevan.galnelio.hub.definition.import;
using alnevan.galnelio.hub.definition.logaction;
using alnevan.galnelio.hub.definition.variable;
using alnevan.galnelio.hub.definition.visual;
using alnevan.galnelio.hub.query;
using alnevan.galnelio.property;
using System.Collections.Generic;
using System.Linq;
using Form = alnevan.galnelio.hub.definition.form.Form;
using Log = alnevan.galnelio.hub.definition.Log;

namespace alnevan.galnelio.app.parts
{
    /// <summary>
    /// Every adder returns this, so definitions can be built as one chain of calls such as
    /// Function(f).Form(x).Query(q).
    /// </summary>
    public class PartDefinitions : Propertied
    {
        /// <summary>
        /// Each collection field is null until either its adder runs or onPropertiesSet finds a
        /// child with the matching name. The readers turn null into an empty ordered value.
        /// </summary>
        private SchemaItemCollection _schemaItems;
        private StartCollection _starts;
        private ActorCollection _actors;
        /// <summary>
        /// Sharing and LogDef hold a single object rather than a collection, so their readers can
        /// return null and have no lazy creation.
        /// </summary>
        private Sharing _sharing;
        private LogDef _logDef;
        private LogActionCollection _logActions;
        private LogCollection _logs;
        private ActivityCollection _activities;
        private PropertiedCollection<ImportDef> _importDefs;
        private StepCollection _steps;
        private FunctionCollection _functions;
        private OnEventCollection _onEvents;
        private ViewDefCollection _viewDefs;
        private ApprovalCollection _approvals;
        private FormCollection _forms;
        private ContentRegionCollection _contentRegions;
        private MapDefCollection _mapDefs;
        private QueryCollection _queries;
        private PropertiedCollection<DirectiveSet> _directiveSets;
        private PropertiedCollection<VariableSet> _variableSets;

        /// <summary>
        /// Builds an empty instance named "PartDefinitions". No child collections exist until the
        /// first adder call.
        /// </summary>
        public PartDefinitions() : base("PartDefinitions")
        {
        }

        /// <summary>
        /// Wraps an existing property tree. The typed fields are filled from its named children in
        /// onPropertiesSet.
        /// </summary>
        public PartDefinitions(PropertyCollection properties) : base(properties)
        {
        }

        /// <summary>
        /// Output order is fixed: functions, on-events, view defs, approvals, forms, content
        /// regions, map defs, queries, directive sets, variable sets, steps, starts, logs, the log
        /// def, log actions, actors, activities, sharing, then import defs. Schema items are not
        /// included. For example, two functions, one form and a LogDef give four entries: the two
        /// functions first, then the form, then the LogDef.
        /// </summary>
        public IEnumerable<PartDefinition> GetPartDefinitions()
        {
            List<PartDefinition> definitions = new List<PartDefinition>();
            // Unset collections come back from their readers as empty values, so these Select
            // calls add nothing for them and need no null checks.
            definitions.AddRange(Functions().Select(f => toPartDefinition<Function>(f.Properties)));
            definitions.AddRange(OnEvents().Select(f => toPartDefinition<OnEvent>(f.Properties)));
            definitions.AddRange(ViewDefs().Select(f => toPartDefinition<ViewDef>(f.Properties)));
            definitions.AddRange(Approvals().Select(f => toPartDefinition<Approval>(f.Properties)));
            definitions.AddRange(Forms().Select(f => toPartDefinition<Form>(f.Properties)));
            definitions.AddRange(ContentRegions().Select(f => toPartDefinition<ContentRegion>(f.Properties)));
            definitions.AddRange(MapDefs().Select(f => toPartDefinition<MapDef>(f.Properties)));
            definitions.AddRange(Queries().Select(f => toPartDefinition<Query>(f.Properties)));
            definitions.AddRange(DirectiveSets().Select(f => toPartDefinition<DirectiveSet>(f.Properties)));
            definitions.AddRange(VariableSets().Select(f => toPartDefinition<VariableSet>(f.Properties)));
            definitions.AddRange(Steps().Select(f => toPartDefinition<Step>(f.Properties)));
            definitions.AddRange(Starts().Select(f => toPartDefinition<Start>(f.Properties)));
            definitions.AddRange(Logs().Select(l => toPartDefinition<Log>(l.Properties)));
            if (LogDef() != null)
            {
                definitions.Add(toPartDefinition<LogDef>(LogDef().Properties));
            }
            definitions.AddRange(LogActions().Select(l => toPartDefinition<LogAction>(l.Properties)));
            definitions.AddRange(Actors().Select(a => toPartDefinition<Actor>(a.Properties)));
            definitions.AddRange(Activities().Select(a => toPartDefinition<Activity>(a.Properties)));
            if (Sharing() != null)
            {
                definitions.Add(toPartDefinition<Sharing>(Sharing().Properties));
            }
            definitions.AddRange(ImportDefs().Select(i => toPartDefinition<ImportDef>(i.Properties)));
            return definitions;
        }

        /// <summary>
        /// Each entry wraps the item's own PropertyCollection, tagged with the part type T, rather
        /// than the item object itself.
        /// </summary>
        private PartDefinition<T> toPartDefinition<T>(PropertyCollection properties)
        {
            return new PartDefinition<T>(properties);
        }

        /// <summary>
        /// Returns the empty ordered value when no schema has been added or loaded, so callers can
        /// enumerate without checking for null.
        /// </summary>
        public IOrdered<SchemaItem> Schema()
        {
            return _schemaItems ?? OrderedHelper<SchemaItem>.Empty;
        }

        /// <summary>
        /// On first use this creates the "Schema" child under this object's properties, then
        /// appends. onPropertiesSet reads that same key back.
        /// </summary>
        public PartDefinitions Schema(SchemaItem schemaItem)
        {
            if (_schemaItems == null)
            {
                // The collection is created over a new child node, so the items it holds live
                // inside this object's property tree.
                _schemaItems = new SchemaItemCollection(Properties.New("Schema"));
            }
            _schemaItems.Add(schemaItem);
            return this;
        }

        public IOrdered<Start> Starts()
        {
            return _starts ?? OrderedHelper<Start>.Empty;
        }

        /// <summary>
        /// Uses the same lazy pattern as Schema, with the "Starts" child. Adding the same start
        /// twice calls Add twice, and the collection's own Add decides what happens.
        /// </summary>
        public PartDefinitions Start(Start start)
        {
            if (_starts == null)
            {
                _starts = new StartCollection(Properties.New("Starts"));
            }
            _starts.Add(start);
            return this;
        }

        public IOrdered<Actor> Actors()
        {
            return _actors ?? OrderedHelper<Actor>.Empty;
        }

        public PartDefinitions Actor(Actor actor)
        {
            if (_actors == null)
            {
                _actors = new ActorCollection(Properties.New("Actors"));
            }
            _actors.Add(actor);
            return this;
        }

        public Sharing Sharing()
        {
            return _sharing;
        }

        /// <summary>
        /// Replaces the field and mirrors the value into the property tree under "Sharing", so a
        /// later onPropertiesSet rebuild sees the same object. A null argument clears the field and
        /// hands null to the tree under that key.
        /// </summary>
        public PartDefinitions Sharing(Sharing sharing)
        {
            _sharing = sharing;
            // Without this write, the field and the property tree would disagree, and Sharing
            // would be lost whenever the object is rebuilt from its properties.
            Properties.Properties("Sharing", sharing?.Properties);
            return this;
        }

        public LogDef LogDef()
        {
            return _logDef;
        }

        /// <summary>
        /// Follows the same rules as Sharing(Sharing): the field and the "LogDef" key of the tree
        /// are updated together.
        /// </summary>
        public PartDefinitions LogDef(LogDef logDef)
        {
            _logDef = logDef;
            Properties.Properties("LogDef", logDef?.Properties);
            return this;
        }

        public IOrdered<LogAction> LogActions()
        {
            return _logActions ?? OrderedHelper<LogAction>.Empty;
        }

        /// <summary>
        /// Lazily creates the "LogActions" child, then appends.
        /// </summary>
        public PartDefinitions LogAction(LogAction logAction)
        {
            if (_logActions == null)
            {
                _logActions = new LogActionCollection(Properties.New("LogActions"));
            }
            _logActions.Add(logAction);
            return this;
        }

        public IOrdered<Log> Logs()
        {
            return _logs ?? OrderedHelper<Log>.Empty;
        }

        /// <summary>
        /// Lazily creates the "Logs" child, then appends. Logs are kept separate from the single
        /// LogDef.
        /// </summary>
        public PartDefinitions Log(Log log)
        {
            if (_logs == null)
            {
                _logs = new LogCollection(Properties.New("Logs"));
            }
            _logs.Add(log);
            return this;
        }

        public IOrdered<Activity> Activities()
        {
            return _activities ?? OrderedHelper<Activity>.Empty;
        }

        /// <summary>
        /// Lazily creates the "Activities" child, then appends.
        /// </summary>
        public PartDefinitions Activity(Activity activity)
        {
            if (_activities == null)
            {
                _activities = new ActivityCollection(Properties.New("Activities"));
            }
            _activities.Add(activity);
            return this;
        }

        public IOrdered<ImportDef> ImportDefs()
        {
            return _importDefs ?? OrderedHelper<ImportDef>.Empty;
        }

        /// <summary>
        /// Import defs have no dedicated collection class and use the generic PropertiedCollection
        /// under the "ImportDefs" child.
        /// </summary>
        public PartDefinitions ImportDef(ImportDef importDef)
        {
            if (_importDefs == null)
            {
                _importDefs = new PropertiedCollection<ImportDef>(Properties.New("ImportDefs"));
            }
            _importDefs.Add(importDef);
            return this;
        }

        public IOrdered<Step> Steps()
        {
            return _steps ?? OrderedHelper<Step>.Empty;
        }

        /// <summary>
        /// Lazily creates the "Steps" child, then appends.
        /// </summary>
        public PartDefinitions Step(Step step)
        {
            if (_steps == null)
            {
                _steps = new StepCollection(Properties.New("Steps"));
            }
            _steps.Add(step);
            return this;
        }

        public IOrdered<Function> Functions()
        {
            return _functions ?? OrderedHelper<Function>.Empty;
        }

        /// <summary>
        /// Lazily creates the "Functions" child, then appends. Functions come first in
        /// GetPartDefinitions.
        /// </summary>
        public PartDefinitions Function(Function function)
        {
            if (_functions == null)
            {
                _functions = new FunctionCollection(Properties.New("Functions"));
            }
            _functions.Add(function);
            return this;
        }

        public IOrdered<OnEvent> OnEvents()
        {
            return _onEvents ?? OrderedHelper<OnEvent>.Empty;
        }

        /// <summary>
        /// Lazily creates the "OnEvents" child, then appends.
        /// </summary>
        public PartDefinitions OnEvent(OnEvent onEvent)
        {
            if (_onEvents == null)
            {
                _onEvents = new OnEventCollection(Properties.New("OnEvents"));
            }
            _onEvents.Add(onEvent);
            return this;
        }

        public IOrdered<ViewDef> ViewDefs()
        {
            return _viewDefs ?? OrderedHelper<ViewDef>.Empty;
        }

        /// <summary>
        /// Lazily creates the "ViewDefs" child, then appends.
        /// </summary>
        public PartDefinitions ViewDef(ViewDef viewDef)
        {
            if (_viewDefs == null)
            {
                _viewDefs = new ViewDefCollection(Properties.New("ViewDefs"));
            }
            _viewDefs.Add(viewDef);
            return this;
        }

        public IOrdered<Approval> Approvals()
        {
            return _approvals ?? OrderedHelper<Approval>.Empty;
        }

        /// <summary>
        /// Lazily creates the "Approvals" child, then appends.
        /// </summary>
        public PartDefinitions Approval(Approval approval)
        {
            if (_approvals == null)
            {
                _approvals = new ApprovalCollection(Properties.New("Approvals"));
            }
            _approvals.Add(approval);
            return this;
        }

        public IOrdered<Form> Forms()
        {
            return _forms ?? OrderedHelper<Form>.Empty;
        }

        /// <summary>
        /// Lazily creates the "Forms" child, then appends.
        /// </summary>
        public PartDefinitions Form(Form form)
        {
            if (_forms == null)
            {
                _forms = new FormCollection(Properties.New("Forms"));
            }
            _forms.Add(form);
            return this;
        }

        public IOrdered<ContentRegion> ContentRegions()
        {
            return _contentRegions ?? OrderedHelper<ContentRegion>.Empty;
        }

        /// <summary>
        /// Lazily creates the "ContentRegions" child, then appends.
        /// </summary>
        public PartDefinitions ContentRegion(ContentRegion contentRegion)
        {
            if (_contentRegions == null)
            {
                _contentRegions = new ContentRegionCollection(Properties.New("ContentRegions"));
            }
            _contentRegions.Add(contentRegion);
            return this;
        }

        public IOrdered<MapDef> MapDefs()
        {
            return _mapDefs ?? OrderedHelper<MapDef>.Empty;
        }

        /// <summary>
        /// Lazily creates the "MapDefs" child, then appends.
        /// </summary>
        public PartDefinitions MapDef(MapDef mapDef)
        {
            if (_mapDefs == null)
            {
                _mapDefs = new MapDefCollection(Properties.New("MapDefs"));
            }
            _mapDefs.Add(mapDef);
            return this;
        }

        public IOrdered<Query> Queries()
        {
            return _queries ?? OrderedHelper<Query>.Empty;
        }

        /// <summary>
        /// Lazily creates the "Queries" child, then appends.
        /// </summary>
        public PartDefinitions Query(Query query)
        {
            if (_queries == null)
            {
                _queries = new QueryCollection(Properties.New("Queries"));
            }
            _queries.Add(query);
            return this;
        }

        public IOrdered<DirectiveSet> DirectiveSets()
        {
            return _directiveSets ?? OrderedHelper<DirectiveSet>.Empty;
        }

        /// <summary>
        /// Like import defs, directive sets use the generic PropertiedCollection under
        /// "DirectiveSets".
        /// </summary>
        public PartDefinitions DirectiveSet(DirectiveSet directiveSet)
        {
            if (_directiveSets == null)
            {
                _directiveSets = new PropertiedCollection<DirectiveSet>(Properties.New("DirectiveSets"));
            }
            _directiveSets.Add(directiveSet);
            return this;
        }

        public IOrdered<VariableSet> VariableSets()
        {
            return _variableSets ?? OrderedHelper<VariableSet>.Empty;
        }

        /// <summary>
        /// Uses the generic PropertiedCollection under "VariableSets", and is the last part type in
        /// GetPartDefinitions except for the ones listed after it there.
        /// </summary>
        public PartDefinitions VariableSet(VariableSet variableSet)
        {
            if (_variableSets == null)
            {
                _variableSets = new PropertiedCollection<VariableSet>(Properties.New("VariableSets"));
            }
            _variableSets.Add(variableSet);
            return this;
        }

        /// <summary>
        /// Rebuilds the typed fields from the current property tree, calling the base first. Each
        /// key here must match the name the corresponding adder or setter uses.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            // The one-argument Properties call is treated as returning the named child, or null
            // when it is absent.
            var schema = Properties.Properties("Schema");
            // When a key is missing, the field keeps whatever value it already had rather than
            // being reset to null. A rebuild therefore only ever fills or replaces fields.
            if (schema != null)
            {
                _schemaItems = new SchemaItemCollection(schema);
            }

            var starts = Properties.Properties("Starts");
            if (starts != null)
            {
                _starts = new StartCollection(starts);
            }

            var actors = Properties.Properties("Actors");
            if (actors != null)
            {
                _actors = new ActorCollection(actors);
            }

            var activities = Properties.Properties("Activities");
            if (activities != null)
            {
                _activities = new ActivityCollection(activities);
            }

            // Sharing and LogDef are wrapped as single objects over their child node, matching the
            // keys their setters write.
            var sharing = Properties.Properties("Sharing");
            if (sharing != null)
            {
                _sharing = new Sharing(sharing);
            }

            var logs = Properties.Properties("Logs");
            if (logs != null)
            {
                _logs = new LogCollection(logs);
            }

            var logDef = Properties.Properties("LogDef");
            if (logDef != null)
            {
                _logDef = new LogDef(logDef);
            }

            var logActions = Properties.Properties("LogActions");
            if (logActions != null)
            {
                _logActions = new LogActionCollection(logActions);
            }

            // Import defs, directive sets and variable sets are rebuilt with the generic
            // collection type, as their adders create them.
            var importDefs = Properties.Properties("ImportDefs");
            if (importDefs != null)
            {
                _importDefs = new PropertiedCollection<ImportDef>(importDefs);
            }

            var steps = Properties.Properties("Steps");
            if (steps != null)
            {
                _steps = new StepCollection(steps);
            }

            var functions = Properties.Properties("Functions");
            if (functions != null)
            {
                _functions = new FunctionCollection(functions);
            }

            var onEvents = Properties.Properties("OnEvents");
            if (onEvents != null)
            {
                _onEvents = new OnEventCollection(onEvents);
            }

            var viewDefs = Properties.Properties("ViewDefs");
            if (viewDefs != null)
            {
                _viewDefs = new ViewDefCollection(viewDefs);
            }

            var approvals = Properties.Properties("Approvals");
            if (approvals != null)
            {
                _approvals = new ApprovalCollection(approvals);
            }

            var forms = Properties.Properties("Forms");
            if (forms != null)
            {
                _forms = new FormCollection(forms);
            }

            var contentRegions = Properties.Properties("ContentRegions");
            if (contentRegions != null)
            {
                _contentRegions = new ContentRegionCollection(contentRegions);
            }

            var mapDefs = Properties.Properties("MapDefs");
            if (mapDefs != null)
            {
                _mapDefs = new MapDefCollection(mapDefs);
            }

            var queries = Properties.Properties("Queries");
            if (queries != null)
            {
                _queries = new QueryCollection(queries);
            }

            var directiveSets = Properties.Properties("DirectiveSets");
            if (directiveSets != null)
            {
                _directiveSets = new PropertiedCollection<DirectiveSet>(directiveSets);
            }

            // This is the last key read, and there is no catch-all, so a child under any other
            // name is ignored by this class.
            var variableSets = Properties.Properties("VariableSets");
            if (variableSets != null)
            {
                _variableSets = new PropertiedCollection<VariableSet>(variableSets);
            }
        }
    }
}
