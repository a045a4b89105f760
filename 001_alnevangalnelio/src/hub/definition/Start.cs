/*
 * Describes a starting point of a definition. Scalar settings such as step, actors, label, type,
 * name, form, event and app hosts are read and written directly in Properties. Permission,
 * partition, UI and part reference are held both as wrapper objects in fields and as child
 * collections stored under their keys. The visible-when and enabled-when conditions each use a
 * ConditionCollection whose setter replaces any earlier condition. onPropertiesSet fills every
 * wrapper field from the stored children, so a Start built from existing properties exposes them
 * through its getters.
 */
using System.ComponentModel;
using System.Linq;
using alnevan.galnelio.app.parts;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.hub.definition.visual;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;


namespace alnevan.galnelio.hub.definition
{
    /// <summary>
    /// Represents the Starting point of a workflow Definition.
    /// </summary>
    [Bindable(true)]
    public class Start : Propertied, IAppPartReference
    {
        /// <summary>
        /// Each wrapper field mirrors a child collection in Properties; setters update both, and
        /// onPropertiesSet fills them from stored children.
        /// </summary>
        private Permission? _permission;
        private StartPartition? _partition;
        private ConditionCollection? _visibleWhen;
        private ConditionCollection? _enabledWhen;
        private StartUI? _startUI;
        private PartsReference? _partReference;

        /// <summary>
        /// Gets the Step of this Start.
        /// </summary>
        [Bindable(true)]
        [StepEditor]
        public string? Step()
        {
            return this.Properties.String(Names.Step);
        }

        public Start Step(string? step)
        {
            this.Properties.String(Names.Step, step);
            return this;
        }

        [Bindable(true)]
        [ActorsEditor(ActorsEditorAttribute.DefaultActor.Everyone)]
        public string? Actors()
        {
            return this.Properties.String(Names.Actors);
        }

        public Start Actors(string? actors)
        {
            this.Properties.String(Names.Actors, actors);
            return this;
        }


        /// <summary>
        /// Gets the Label for this process.
        /// </summary>
        [Bindable(true)]
        [LabelEditor]
        public string? Label()
        {
            return this.Properties.String(Names.Label);
        }

        public Start Label(string? label)
        {
            this.Properties.String(Names.Label, label);
            return this;
        }

        /// <summary>
        /// Performs the same write as Label(string) but does not return the instance.
        /// </summary>
        public void SetLabel(string? label)
        {
            this.Properties.String(Names.Label, label);
        }

        /// <summary>
        /// Gets the Type of this Start.
        /// </summary>
        [Bindable(true)]
        public StartType Type()
        {
            // With no stored value, the type reads as StartType.Default.
            return this.Properties.EnumOrDefault(Names.Type, StartType.Default);
        }

        public Start Type(StartType type)
        {
            this.Properties.Enum(Names.Type, type);
            return this;
        }

        /// <summary>
        /// Gets the Name of this Start.
        /// </summary>
        [Bindable(true)]
        public string? Name()
        {
            return this.Properties.String(Names.Name);
        }

        public Start Name(string? name)
        {
            this.Properties.String(Names.Name, name);
            return this;
        }

        [Bindable(true)]
        public string? FormName()
        {
            return this.Properties.String(Names.FormName);
        }

        public Start FormName(string? formName)
        {
            this.Properties.String(Names.FormName, formName);
            return this;
        }

        /// <summary>
        /// Gets the EventName for this Start.
        /// </summary>
        [Bindable(true)]
        public string? EventName()
        {
            return this.Properties.String(Names.EventName);
        }

        /// <summary>
        /// Writes the EventName key that EventName() reads, although this setter is named Event.
        /// </summary>
        public Start Event(string? eventName)
        {
            this.Properties.String(Names.EventName, eventName);

            return this;
        }

        /// <summary>
        /// Gets the Permission of this Start.
        /// </summary>
        [Bindable(true)]
        public Permission? Permission()
        {
            return _permission;
        }

        public Start Permission(Permission permission)
        {
            // The field and the stored child are set together, so Permission() and the stored
            // properties agree; a null argument passes null as the child collection.
            _permission = permission;
            Properties.Properties(Names.Permission, _permission?.Properties);

            return this;
        }

        /// <summary>
        /// Gets the AppHosts of this Start.
        /// </summary>
        [Bindable(true)]
        public string? AppHosts()
        {
            return Properties.String(Names.AppHosts);
        }

        public Start AppHosts(string? appHosts)
        {
            Properties.String(Names.AppHosts, appHosts);

            return this;
        }

        /// <summary>
        /// Gets the Start StartUI.
        /// </summary>
        public StartUI? UI()
        {
            return _startUI;
        }

        public Start UI(StartUI? startUI)
        {
            _startUI = startUI;
            // Uses StartUI.Names.UI as the key, the same name StartUI's own constructor uses;
            // onPropertiesSet reads the child back from that key.
            Properties.Properties(StartUI.Names.UI, startUI?.Properties);

            return this;
        }

        /// <summary>
        /// Gets the StartPartition of this Start.
        /// </summary>
        [Bindable(true)]
        public StartPartition? Partition()
        {
            return _partition;
        }

        public Start Partition(StartPartition? partition)
        {
            // Writes the child before storing the wrapper; passing null writes null as the child
            // collection and clears the field.
            Properties.Properties(Names.Partition, partition?.Properties);

            _partition = partition;

            return this;
        }

        public Condition? VisibleWhen()
        {
            // The local copy keeps the null check and FirstOrDefault on one collection; null means
            // no condition was ever set or loaded.
            var visibleWhen = _visibleWhen;
            if (visibleWhen == null)
                return null;

            return visibleWhen.FirstOrDefault();
        }

        public Start VisibleWhen(Condition? visibleWhen)
        {
            // Replaces the condition. The collection is created under VisibleWhen on first use and
            // cleared afterwards, so VisibleWhen(a) then VisibleWhen(b) keeps only b.
            // VisibleWhen(null) leaves the collection empty, so the getter returns null.
            if (_visibleWhen == null)
                _visibleWhen = new ConditionCollection(Properties.New(Names.VisibleWhen));
            else
                _visibleWhen.Clear();

            if (visibleWhen != null)
                _visibleWhen.Add(visibleWhen);

            return this;
        }

        public Condition? EnabledWhen()
        {
            var enabledWhen = _enabledWhen;
            if (enabledWhen == null)
                return null;

            return enabledWhen.FirstOrDefault();
        }

        public Start EnabledWhen(Condition? visibleWhen)
        {
            // Same replace-not-append logic as VisibleWhen, stored under the EnabledWhen key.
            if (_enabledWhen == null)
                _enabledWhen = new ConditionCollection(Properties.New(Names.EnabledWhen));
            else
                _enabledWhen.Clear();

            if (visibleWhen != null)
                _enabledWhen.Add(visibleWhen);

            return this;
        }

        public PartsReference PartReference()
        {
            return _partReference;
        }

        public Start PartReference(PartsReference partReference)
        {
            // The key is a literal not listed in Names; onPropertiesSet reads the same literal
            // back.
            Properties.Properties("PartReference", partReference?.Properties);
            _partReference = partReference;
            return this;
        }

        /// <summary>
        /// Builds the new Start on a PropertyCollection constructed from the given Start's
        /// properties, so the two Start objects hold different collection instances.
        /// </summary>
        public Start(Start start)
            : base(new PropertyCollection(start.Properties))
        {
        }

        /// <summary>
        /// Creates an instance of Start.
        /// </summary>
        public Start()
            : base(nameof(Start))
        {
        }

        public Start(PropertyCollection properties)
            : base(properties)
        { }

        /// <summary>
        /// Called when properties set.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            // Permission
            PropertyCollection properties = Properties.Properties(Names.Permission);
            // Each child present in the stored properties is wrapped in its type; absent children
            // leave the corresponding field as it was.
            if (properties != null)
                _permission = new Permission(properties);

            // Partition
            properties = Properties.Properties(Names.Partition);
            if (properties != null)
                _partition = new StartPartition(properties);

            properties = Properties.Properties(StartUI.Names.UI);
            if (properties != null)
                _startUI = new StartUI(properties);

            properties = Properties.Properties(Names.VisibleWhen);
            if (properties != null)
                _visibleWhen = new ConditionCollection(properties);

            properties = Properties.Properties(Names.EnabledWhen);
            if (properties != null)
                _enabledWhen = new ConditionCollection(properties);

            properties = Properties.Properties("PartReference");
            if (properties != null)
                _partReference = new PartsReference(properties);
        }

        /// <summary>
        /// Key names, each equal to its identifier; the UI key comes from StartUI.Names, and
        /// PartReference is written as a literal.
        /// </summary>
        private static class Names
        {
            public const string Start = nameof(Start);
            public const string Name = nameof(Name);
            public const string Step = nameof(Step);
            public const string Actors = nameof(Actors);
            public const string Label = nameof(Label);
            public const string Permission = nameof(Permission);
            public const string Type = nameof(Type);
            public const string FormName = nameof(FormName);
            public const string AppHosts = nameof(AppHosts);
            public const string Partition = nameof(Partition);
            public const string EventName = nameof(EventName);
            public const string VisibleWhen = nameof(VisibleWhen);
            public const string EnabledWhen = nameof(EnabledWhen);
        }
    }
}
