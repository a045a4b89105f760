/*
 * Models a task definition as a fluent wrapper over a property collection. Scalar settings such as
 * name, label, and the view and entity definitions are read and written by key. Child lists (map
 * definitions, assignments, mappings, mapping links, nested task definitions, commands, messages,
 * portable views, event handlers and scheduled events) are nested collections created lazily and
 * cached in fields. The add methods create their collection on demand, the remove methods expect
 * it to exist already, and onPropertiesSet rebuilds every cache after load. IBuild.Prepare creates
 * all ten child collections, and the Save and History step actions are exposed as directive
 * containers.
 */
using System.Collections.Generic;
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.definition.assignment;
using alnevan.galnelio.hub.definition.mapping;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;

#nullable enable

namespace alnevan.galnelio.hub.definition
{
    public class TaskDef : Propertied, IDirectiveContainerEnumerable, IBuild
    {
        public string? Name() => Properties.String(Names.Name);

        public TaskDef Name(string? name)
        {
            Properties.String(Names.Name, name);
            return this;
        }

        public string? Label() => Properties.String(Names.Label);

        public TaskDef Label(string? label)
        {
            Properties.String(Names.Label, label);
            return this;
        }

        public string? ViewDef() => Properties.String(Names.ViewDef);

        public TaskDef ViewDef(string? viewDef)
        {
            Properties.String(Names.ViewDef, viewDef);
            return this;
        }

        public string? EntityDef() => Properties.String(Names.EntityDef);

        public TaskDef EntityDef(string? entityDef)
        {
            Properties.String(Names.EntityDef, entityDef);
            return this;
        }

        public string? MapDef() => Properties.String(Names.MapDef);

        public TaskDef MapDef(string? mapDef)
        {
            Properties.String(Names.MapDef, mapDef);
            return this;
        }

        /// <summary>
        /// Nullable in both directions, so an unset value can be told apart from an explicit false,
        /// unlike ReassignDisabled and ShareTask, which pass false as their default.
        /// </summary>
        public bool? SkipExternalActors() => Properties.BoolOrDefault(Names.SkipExternalActors);

        public TaskDef SkipExternalActors(bool? skipExternalActors)
        {
            Properties.Bool(Names.SkipExternalActors, skipExternalActors);
            return this;
        }

        public string? Identifier() => Properties.String(Names.Identifier);

        public TaskDef Identifier(string? identifier)
        {
            Properties.String(Names.Identifier, identifier);
            return this;
        }

        /// <summary>
        /// Falls back to "Preview" when the stored value is null, so this getter does not return
        /// null even though its type allows it. Setting null brings the fallback back.
        /// </summary>
        public string? ViewSourceAction() => Properties.String(Names.ViewSourceAction) ?? "Preview";

        public TaskDef ViewSourceAction(string? viewSourceAction)
        {
            Properties.String(Names.ViewSourceAction, viewSourceAction);
            return this;
        }

        /// <summary>
        /// Cached wrapper for the nested "Save" collection; the setter and onPropertiesSet keep it
        /// in step with the stored properties.
        /// </summary>
        private StepAction? _save;
        
        public StepAction? Save() => _save;
        
        /// <summary>
        /// Updates the cache and the nested property collection together, passing a null argument
        /// straight through under the "Save" key.
        /// </summary>
        public TaskDef Save(StepAction? save)
        {
            _save = save;
            Properties.Properties(Names.Save, save?.Properties);
            return this;
        }

        private StepAction? _history;
        
        public StepAction? History() => _history;
        
        /// <summary>
        /// Same pattern as Save, under the "History" key. GetDirectiveContainers caches its list on
        /// its first call, so set Save and History before that call.
        /// </summary>
        public TaskDef History(StepAction? history)
        {
            _history = history;
            Properties.Properties(Names.History, history?.Properties);
            return this;
        }

        public string? Group() => Properties.String(Names.Group);

        public TaskDef Group(string? group)
        {
            Properties.String(Names.Group, group);
            return this;
        }

        /// <summary>
        /// Null until the first MapDef(MapDef) call, Prepare, or a load that finds a "MapDefs"
        /// collection; in the meantime MapDefs() returns a shared empty sequence.
        /// </summary>
        private MapDefCollection? _mapDefs;

        public IOrdered<MapDef> MapDefs() => _mapDefs ?? OrderedHelper<MapDef>.Empty;

        /// <summary>
        /// This overload appends to the "MapDefs" list, while the string overload above sets the
        /// single "MapDef" key; the two values live under different keys.
        /// </summary>
        public TaskDef MapDef(MapDef mapDef)
        {
            createMapDefs();
            _mapDefs!.Add(mapDef);

            return this;
        }

        /// <summary>
        /// Properties.New registers a nested collection under the key and the result is wrapped, so
        /// later adds are stored inside this task's own properties.
        /// </summary>
        private void createMapDefs()
        {
            if (_mapDefs == null)
            {
                _mapDefs = new MapDefCollection(Properties.New(Names.MapDefs)!);
            }
        }

        /// <summary>
        /// The collection must already exist, through an add, Prepare or loaded properties; on a
        /// fresh TaskDef the dereference throws NullReferenceException. The other remove methods
        /// here follow the same rule.
        /// </summary>
        public TaskDef RemoveMapDef(MapDef mapDef)
        {
            _mapDefs!.Remove(mapDef);
            return this;
        }

        private AssignmentCollection? _assignments;

        public IOrdered<Assignment> Assignments() => _assignments ?? OrderedHelper<Assignment>.Empty;

        /// <summary>
        /// createAssignments runs first, so the null-conditional Add always finds a collection.
        /// </summary>
        public TaskDef Assignment(Assignment assignment)
        {
            createAssignments();
            _assignments?.Add(assignment);

            return this;
        }

        private void createAssignments()
        {
            if (_assignments == null)
            {
                _assignments = new AssignmentCollection(Properties.New(Names.Assignments)!);
            }
        }

        public TaskDef RemoveAssignment(Assignment assignment)
        {
            _assignments!.Remove(assignment);
            return this;
        }

        private MappingCollection? _mappings;

        /// <summary>
        /// Appends to the lazily created "Mappings" collection, handing any duplicate straight to
        /// the collection's Add.
        /// </summary>
        public TaskDef Mapping(Mapping mapping)
        {
            createMappings();
            _mappings?.Add(mapping);

            return this;
        }

        private void createMappings()
        {
            if (_mappings == null)
            {
                _mappings = new MappingCollection(Properties.New(Names.Mappings)!);
            }
        }

        public TaskDef RemoveMapping(Mapping mapping)
        {
            _mappings!.Remove(mapping);
            return this;
        }

        public IOrdered<Mapping> Mappings() => _mappings ?? OrderedHelper<Mapping>.Empty;
        
        private MappingLinkCollection? _mappingLinks;
        
        public TaskDef MappingLink(MappingLink mappingLink)
        {
            createMappingLinks();
            _mappingLinks?.Add(mappingLink);

            return this;
        }

        private void createMappingLinks()
        {
            if (_mappingLinks == null)
            {
                _mappingLinks = new MappingLinkCollection(Properties.New(Names.MappingLinks)!);
            }
        }

        public TaskDef RemoveMappingLink(MappingLink mappingLink)
        {
            _mappingLinks!.Remove(mappingLink);
            return this;
        }

        public IOrdered<MappingLink> MappingLinks() => _mappingLinks ?? OrderedHelper<MappingLink>.Empty;

        /// <summary>
        /// Child task definitions form a recursive tree; each nested TaskDef keeps its own child
        /// collections.
        /// </summary>
        private TaskDefCollection? _taskDefs;

        public IOrdered<TaskDef> TaskDefs() => _taskDefs ?? OrderedHelper<TaskDef>.Empty;

        /// <summary>
        /// Named AddTaskDef because C# does not allow a member to share its enclosing type's name.
        /// </summary>
        public TaskDef AddTaskDef(TaskDef taskDef)
        {
            createTaskDefs();
            _taskDefs!.Add(taskDef);

            return this;
        }

        private void createTaskDefs()
        {
            if (_taskDefs == null)
            {
                _taskDefs = new TaskDefCollection(Properties.New(Names.TaskDefs)!);
            }
        }

        public TaskDef RemoveTaskDef(TaskDef taskDef)
        {
            _taskDefs!.Remove(taskDef);
            return this;
        }

        private CommandCollection? _commands;

        public IOrdered<Command> Commands() => _commands ?? OrderedHelper<Command>.Empty;

        public TaskDef Command(Command command)
        {
            createCommands();
            _commands?.Add(command);

            return this;
        }

        private void createCommands()
        {
            if (_commands == null)
            {
                _commands = new CommandCollection(Properties.New(Names.Commands)!);
            }
        }


        private MessageCollection? _messages;

        public IOrdered<Message> Messages() => _messages ?? OrderedHelper<Message>.Empty;

        public TaskDef Message(Message message)
        {
            createMessages();
            _messages?.Add(message);

            return this;
        }

        private void createMessages()
        {
            if (_messages == null)
            {
                _messages = new MessageCollection(Properties.New(Names.Messages)!);
            }
        }

        /// <summary>
        /// Same precondition as RemoveMapDef: the commands collection must already exist.
        /// </summary>
        public TaskDef RemoveCommand(Command command)
        {
            _commands!.Remove(command);
            return this;
        }

        private PortableViewCollection? _portableViews;

        public IOrdered<PortableView> PortableViews() => _portableViews ?? OrderedHelper<PortableView>.Empty;

        public TaskDef PortableView(PortableView portableView)
        {
            createPortableViews();
            _portableViews?.Add(portableView);

            return this;
        }

        private void createPortableViews()
        {
            if (_portableViews == null)
            {
                _portableViews = new PortableViewCollection(Properties.New(Names.PortableViews)!);
            }
        }

        public TaskDef RemovePortableView(PortableView portableView)
        {
            _portableViews!.Remove(portableView);
            return this;
        }

        private OnEventCollection? _onEvents;
        
        public IOrdered<OnEvent> OnEvents() => _onEvents ?? OrderedHelper<OnEvent>.Empty;
        
        public TaskDef OnEvent(OnEvent onEvent)
        {
            createOnEvents();
            _onEvents?.Add(onEvent);

            return this;
        }

        private void createOnEvents()
        {
            if (_onEvents == null)
            {
                _onEvents = new OnEventCollection(Properties.New(Names.OnEvents)!);
            }
        }

        public TaskDef RemoveOnEvent(OnEvent onEvent)
        {
            _onEvents!.Remove(onEvent);
            return this;
        }

        /// <summary>
        /// Passes false as the default and unwraps, so an unset flag reads as false; ShareTask
        /// follows the same rule.
        /// </summary>
        public bool ReassignDisabled() => Properties.BoolOrDefault(Names.ReassignDisabled, false).Value;
        public TaskDef ReassignDisabled(bool reassignDisabled)
        {
            Properties.Bool(Names.ReassignDisabled, reassignDisabled);
            return this;
        }

        public bool ShareTask() => Properties.BoolOrDefault(Names.ShareTask, false).Value;
        /// <summary>
        /// The parameter is named sharedTask but writes the ShareTask key.
        /// </summary>
        public TaskDef ShareTask(bool sharedTask)
        {
            Properties.Bool(Names.ShareTask, sharedTask);
            return this;
        }

        /// <summary>
        /// Uses the generic PropertiedCollection without a factory, unlike the typed collections;
        /// it is created and loaded under the "ScheduledEvents" key.
        /// </summary>
        private PropertiedCollection<ScheduledEvent>? _scheduledEvents;

        public IOrdered<ScheduledEvent> ScheduledEvents() => _scheduledEvents ?? OrderedHelper<ScheduledEvent>.Empty;

        public TaskDef ScheduledEvent(ScheduledEvent scheduledEvent)
        {
            createScheduledEvents();
            _scheduledEvents?.Add(scheduledEvent);
            return this;
        }

        private void createScheduledEvents()
        {
            if (_scheduledEvents == null)
            {
                _scheduledEvents = new PropertiedCollection<ScheduledEvent>(Properties.New(Names.ScheduledEvents)!);
            }
        }

        public TaskDef RemoveScheduledEvent(ScheduledEvent scheduledEvent)
        {
            _scheduledEvents!.Remove(scheduledEvent);
            return this;
        }

        /// <summary>
        /// Built on the first GetDirectiveContainers call and reused afterwards, so Save or History
        /// set or replaced later are not reflected in it.
        /// </summary>
        private List<StepAction>? _stepActions;

        /// <summary>
        /// Exposes the Save and History step actions as directive containers. With only History set
        /// the result is [History], with both it is [Save, History], and with neither it is an
        /// empty list.
        /// </summary>
        public IEnumerable<IDirectiveContainer> GetDirectiveContainers()
        {
            populateStepActionList();
            return _stepActions!;
        }

        private void populateStepActionList()
        {
            if (_stepActions == null)
            {
                _stepActions = new List<StepAction>();

                if (shouldPopulateStepActionList())
                {
                    addStepAction(_save);
                    addStepAction(_history);
                }
            }
        }

        private bool shouldPopulateStepActionList()
        {
            return _save != null || _history != null;
        }

        private void addStepAction(StepAction? stepAction)
        {
            if (stepAction != null)
            {
                _stepActions!.Add(stepAction);
            }
        }

        /// <summary>
        /// Key names for the property collection. onPropertiesSet reads most child collections
        /// through matching string literals, so renaming a constant here means changing those
        /// literals too.
        /// </summary>
        private static class Names
        {
            public const string TaskDef = "TaskDef";
            public const string TaskDefs = "TaskDefs";
            public const string Name = "Name";
            public const string Label = "Label";
            public const string ViewDef = "ViewDef";
            public const string EntityDef = "EntityDef";
            public const string MapDef = "MapDef";
            public const string MapDefs = "MapDefs";
            public const string Commands = "Commands";
            public const string Messages = "Messages";
            public const string PortableViews = "PortableViews";
            public const string OnEvents = "OnEvents";
            public const string Assignments = "Assignments";
            public const string Mappings = "Mappings";
            public const string MappingLinks = "MappingLinks";
            public const string Group = "Group";
            public const string ReassignDisabled = "ReassignDisabled";
            public const string ShareTask = "ShareTask";
            public const string SkipExternalActors = "SkipExternalActors";
            public const string ScheduledEvents = "ScheduledEvents";
            public const string Save = "Save";
            public const string History = "History";
            public const string Identifier = "Identifier";
            public const string ViewSourceAction = "ViewSourceAction";
        }

        public TaskDef() : base("TaskDef")
        {
        }

        public TaskDef(PropertyCollection properties) : base(properties)
        {
        }

        /// <summary>
        /// Wraps each nested collection stored under its key. A missing key leaves the field
        /// unchanged, so the accessors fall back to empty sequences or null. The literal keys must
        /// match the Names constants used by the create methods.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            var taskDefPropertyCollection = Properties.Properties("TaskDefs");
            if (taskDefPropertyCollection != null)
            {
                _taskDefs = new TaskDefCollection(taskDefPropertyCollection);
            }

            var commandPropertyCollection = Properties.Properties("Commands");
            if (commandPropertyCollection != null)
            {
                _commands = new CommandCollection(commandPropertyCollection);
            }

            var messagePropertyCollection = Properties.Properties("Messages");
            if (messagePropertyCollection != null)
            {
                _messages = new MessageCollection(messagePropertyCollection);
            }

            var mapDefPropertyCollection = Properties.Properties("MapDefs");
            if (mapDefPropertyCollection != null)
            {
                _mapDefs = new MapDefCollection(mapDefPropertyCollection);
            }

            var portableViewPropertyCollection = Properties.Properties("PortableViews");
            if (portableViewPropertyCollection != null)
            {
                _portableViews = new PortableViewCollection(portableViewPropertyCollection);
            }

            var onEventPropertyCollection = Properties.Properties("OnEvents");
            if (onEventPropertyCollection != null)
            {
                _onEvents = new OnEventCollection(onEventPropertyCollection);
            }

            var assignmentPropertyCollection = Properties.Properties("Assignments");
            if (assignmentPropertyCollection != null)
            {
                _assignments = new AssignmentCollection(assignmentPropertyCollection);
            }

            var mappingPropertyCollection = Properties.Properties("Mappings");
            if (mappingPropertyCollection != null)
            {
                _mappings = new MappingCollection(mappingPropertyCollection);
            }

            var scheduledEventPropertyCollection = Properties.Properties("ScheduledEvents");
            if (scheduledEventPropertyCollection != null)
            {
                _scheduledEvents = new PropertiedCollection<ScheduledEvent>(scheduledEventPropertyCollection);
            }

            var savePropertyCollection = Properties.Properties(Names.Save);
            if (savePropertyCollection != null)
            {
                _save = new StepAction(savePropertyCollection);
            }

            var historyPropertyCollection = Properties.Properties(Names.History);
            if (historyPropertyCollection != null)
            {
                _history = new StepAction(historyPropertyCollection);
            }
            
            var mappingLinkPropertyCollection = Properties.Properties("MappingLinks");
            if (mappingLinkPropertyCollection != null)
            {
                _mappingLinks = new MappingLinkCollection(mappingLinkPropertyCollection);
            }
        }

        /// <summary>
        /// Creates every child collection empty before building and leaves Save and History
        /// untouched. Calling it again does no harm, because each create method returns early once
        /// its field is set.
        /// </summary>
        void IBuild.Prepare()
        {
            createAssignments();
            createCommands();
            createMapDefs();
            createMappings();
            createMessages();
            createOnEvents();
            createPortableViews();
            createTaskDefs();
            createScheduledEvents();
            createMappingLinks();
        }
    }

    public class TaskDefCollection : PropertiedCollection<TaskDef>
    {
        public TaskDefCollection(string name) : base(name, createTaskDef)
        {
        }

        public TaskDefCollection(PropertyCollection properties) : base(properties, createTaskDef)
        {
        }

        /// <summary>
        /// Factory passed to the base collection so that nested property collections become TaskDef
        /// instances, including nested children.
        /// </summary>
        private static TaskDef createTaskDef(PropertyCollection properties)
        {
            return new TaskDef(properties);
        }
    }
}
