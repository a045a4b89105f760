/*
 * Describes how a mapped field is resolved, as a tree of property-backed objects. Resolve holds a
 * Field path and optional From, To and On parts. Each setter writes the part's properties into the
 * store and caches the wrapper, and onPropertiesSet rebuilds those caches from stored
 * sub-collections. ResolveFrom carries a path, a source type and one source, while ResolveTo
 * carries one target and one condition, each kept in a collection and read back as its first
 * element. Static Create methods map stored property names to concrete types, returning null for
 * unknown names, and the collection classes pass them as element factories.
 */
using System.Linq;
using System.ComponentModel;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition.mapper.resolve
{
    /// <summary>
    /// Resolve
    /// </summary>
    /// <code>
    ///  Reference = (string) {
    ///         Field=(string) {...},
    ///         [RequestResolveValue] Match = (string) {
    ///             By=(string) {...},
    ///             Label=(string) {...},
    ///         }, //[Optional: Default Exactly Matches]
    ///         [FlowExpression] Match = (string) {
    ///             By=(string) {...},
    ///             Label=(string) {...},
    ///         }, //[Optional: Default Exactly Matches]
    ///         From = (string) {
    ///             Path=(string) {...},
    ///             Context=(string) {...},
    ///             Source=(string) {...},
    ///         }, //[Optional: Default is empty]
    ///         To = (string) {
    ///             Target=(string) {...},
    ///             Condition=(string) {...},
    ///         }, //[Optional: Default is empty]
    ///     }
    /// </code>
    public abstract class Resolve : Propertied
    {
        /// <summary>
        /// Cached wrappers returned by From(), To() and On(). They change only through the setters
        /// and onPropertiesSet, so they reflect whichever of those last wrote.
        /// </summary>
        private EntityOn _on;
        private ResolveFrom _from;
        private ResolveTo _to;

        [Bindable(true)][PathEditor]
        public string Field() { return Properties.String(Names.Field); }
        public Resolve Field(string field) { Properties.String(Names.Field, field); return this; }

        ///default empty
        [Bindable(true)]
        public ResolveFrom From() { return _from; }
        /// <summary>
        /// Writes the stored sub-collection first, then caches the wrapper. Passing null sends null
        /// to the store and sets the cache to null; To and On follow the same pattern.
        /// </summary>
        public Resolve From(ResolveFrom from) { Properties.Properties(Names.From, from?.Properties); _from = from; return this; }

        ///default empty
        [Bindable(true)]
        public ResolveTo To() { return _to; }
        public Resolve To(ResolveTo to) { Properties.Properties(Names.To, to?.Properties); _to = to; return this; }

        [Bindable(true)]
        public EntityOn On() { return _on; }
        public Resolve On(EntityOn on) { Properties.Properties(Names.On, on?.Properties); _on = on; return this; }

        public Resolve(string name) : base(name)
        {
        }

        public Resolve(PropertyCollection properties) : base(properties)
        {
        }

        /// <summary>
        /// Each part is rebuilt only when its sub-collection exists; an absent part leaves the
        /// current cached value in place.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            var fromProperties = Properties.Properties(Names.From); if (fromProperties != null) _from = new ResolveFrom(fromProperties);
            var onProperties = Properties.Properties(Names.On); if (onProperties != null) _on = new EntityOn(onProperties);
            var toProperties = Properties.Properties(Names.To); if (toProperties != null) _to = new ResolveTo(toProperties);
        }

        /// <summary>
        /// Picks the resolve type from the stored property name; an unlisted name loads as null.
        /// </summary>
        public static Resolve Create(PropertyCollection properties)
        {
            // System and Reference use the subclasses' Names constants, the same strings their
            // default constructors pass to base. For example, a stored name "Linked" yields a
            // LinkedResolve, while a name not listed here falls through to null.
            switch (properties.PropertyName)
            {
                case SystemResolve.Names.System: return new SystemResolve(properties);
                case "CommunityContact": return new CommunityContactResolve(properties);
                case "File": return new FileResolve(properties);
                case ReferenceResolve.Names.Reference: return new ReferenceResolve(properties);
                case "Linked": return new LinkedResolve(properties);
                case "Owned": return new OwnedResolve(properties);
                case "NonEntity": return new NonEntityResolve(properties);
                case "NonEntityExternal": return new NonEntityExternalResolve(properties);
            }
            return null;
        }

        /// <summary>
        /// Keys under which the settings are stored. "From" and "To" are equal to the default names
        /// that ResolveFrom and ResolveTo pass to base.
        /// </summary>
        private static class Names
        {
            public const string Field = "Field";
            public const string From = "From";
            public const string On = "On";
            public const string To = "To";
        }
    }

    [Bindable(true)]
    public class ResolveCollection : PropertiedCollection<Resolve>
    {
        /// <summary>
        /// Passes Resolve.Create as the element factory, so each stored entry is built through its
        /// switch.
        /// </summary>
        public ResolveCollection(string name) : base(name, Resolve.Create)
        {
        }
        public ResolveCollection(PropertyCollection properties) : base(properties, Resolve.Create)
        {
        }
    }

    [Bindable(true)]
    public class ResolveFrom : Propertied
    {
        /// <summary>
        /// Holds at most one source; Source() returns its first element, or null when the
        /// collection was never created.
        /// </summary>
        private ResolveFromSourceCollection _sources;

        [Bindable(true)]
        [PathEditor]
        public string Path() { return Properties.String(Names.Path); }
        public ResolveFrom Path(string path) { Properties.String(Names.Path, path); return this; }

        /// <summary>
        /// The getter and setter use the "Context" key, not "SourceType", matching the Context
        /// entry in the documented layout. The value is read back as a nullable enum.
        /// </summary>
        [Bindable(true)]
        public ResolveFromSourceType? SourceType() { return Properties.EnumOrNull<ResolveFromSourceType>(Names.Context); }
        public ResolveFrom SourceType(ResolveFromSourceType? context) { Properties.Enum(Names.Context, context); return this; }

        [Bindable(true)]
        public ResolveFromSource Source()
        {
            return _sources?.FirstOrDefault();
        }
        /// <summary>
        /// The first call creates the "Source" sub-collection; later calls clear it first, so only
        /// the most recent source is kept.
        /// </summary>
        public ResolveFrom Source(ResolveFromSource source)
        {
            if (_sources == null)
                _sources = new ResolveFromSourceCollection(Properties.New(Names.Source));
            else
                _sources.Clear();

            _sources?.Add(source);
            return this;
        }

        public ResolveFrom() : base(Names.From)
        {
        }
        public ResolveFrom(PropertyCollection properties) : base(properties)
        {
        }

        /// <summary>
        /// Wraps the stored "Source" sub-collection when it is present; its elements are built
        /// through ResolveFromSource.Create.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            var p = Properties.Properties(Names.Source);
            if (p != null)
                _sources = new ResolveFromSourceCollection(p);
        }

        internal static class Names
        {
            public const string From = "From";
            public const string Path = "Path";
            public const string Context = "Context";
            public const string Source = "Source";
        }
    }

    [Bindable(true)]
    public abstract class ResolveFromSource : Propertied
    {
        public ResolveFromSource(string name) : base(name)
        {
        }
        public ResolveFromSource(PropertyCollection properties) : base(properties)
        {
        }

        /// <summary>
        /// Only the TaskParticipant name is recognised; every other name returns null.
        /// </summary>
        public static ResolveFromSource Create(PropertyCollection properties)
        {
            if (properties.PropertyName == ResolveTaskParticipant.Names.TaskParticipant)
                return new ResolveTaskParticipant(properties);
            return null;
        }
        private static class Names
        {
            public const string Source = "Source";
        }
    }

    [Bindable(true)]
    public class ResolveFromSourceCollection : PropertiedCollection<ResolveFromSource>
    {
        public ResolveFromSourceCollection(string name) : base(name, ResolveFromSource.Create)
        {
        }
        public ResolveFromSourceCollection(PropertyCollection properties) : base(properties, ResolveFromSource.Create)
        {
        }
    }

    /// <summary>
    /// Stores a nullable match mode under "By" and a label under a literal "Label" key; its default
    /// name is "Match".
    /// </summary>
    [Bindable(true)]
    public class ResolveMatch : Propertied
    {
        [Bindable(true)]
        public ResolveMatchBy? By() { return Properties.EnumOrNull<ResolveMatchBy>(Names.By); }
        public ResolveMatch By(ResolveMatchBy? by) { Properties.Enum(Names.By, by); return this; }
        [Bindable(true)]
        public string Label() { return Properties.String("Label"); }
        public ResolveMatch Label(string label) { Properties.String("Label", label); return this; }

        public ResolveMatch() : base(Names.Match)
        {
        }
        public ResolveMatch(PropertyCollection properties) : base(properties)
        {
        }

        internal static class Names
        {
            public const string Match = "Match";
            public const string By = "By";
        }
    }

    /// <summary>
    /// Keeps only a nullable removal mode under "By"; its default name is "Remove".
    /// </summary>
    [Bindable(true)]
    public class ResolveRemove : Propertied
    {
        [Bindable(true)]
        public ResolveRemoveBy? By() { return Properties.EnumOrNull<ResolveRemoveBy>(Names.By); }
        public ResolveRemove By(ResolveRemoveBy? by) { Properties.Enum(Names.By, by); return this; }

        public ResolveRemove() : base(Names.Remove)
        {
        }
        private ResolveRemove(PropertyCollection properties) : base(properties)
        {
        }

        internal static class Names
        {
            public const string Remove = "Remove";
            public const string By = "By";
        }
    }

    [Bindable(true)]
    public class ResolveTaskParticipant : ResolveFromSource
    {
        /// <summary>
        /// The name is the constant that ResolveFromSource.Create matches.
        /// </summary>
        public ResolveTaskParticipant() : base(Names.TaskParticipant)
        {
        }
        public ResolveTaskParticipant(PropertyCollection properties) : base(properties)
        {
        }

        internal static class Names
        {
            public const string TaskParticipant = "TaskParticipant";
        }
    }

    [Bindable(true)]
    public class ResolveTo : Propertied
    {
        /// <summary>
        /// Each holds at most one element, read back as its first entry. Both stay null until set
        /// or loaded from stored sub-collections.
        /// </summary>
        private ResolveToTargetCollection _targets;
        private alnevan.galnelio.hub.condition.ConditionCollection _condition;

        ///Target=(string){
        ///    Query=(string){
        ///        MatchPath=(string){}
        ///    },
        ///    Reference=(string) {
        ///        Field=(string) {...},
        ///        [RequestResolveValue] Match = (string) {
        ///            By=(string) {...},
        ///            Label=(string) {...},
        ///         }, //[Optional: Default Exactly Matches]
        ///         [FlowExpression] Match = (string) {
        ///             By=(string) {...},
        ///             Label=(string) {...},
        ///         }, //[Optional: Default Exactly Matches]
        ///         From = (string) {
        ///             Path=(string) {...},
        ///             Context=(string) {...},
        ///             Source=(string) {...},
        ///         }, //[Optional: Default is empty]
        ///         To = (string) {
        ///             Target=(string) {...},
        ///             Condition=(string) {...},
        ///         }, //[Optional: Default is empty]
        ///     }
        ///}
        [Bindable(true)]
        public ResolveToTarget Target() { return _targets?.FirstOrDefault(); }
        /// <summary>
        /// The first call creates the "Target" sub-collection and later calls clear it, so the
        /// newest target replaces any earlier one.
        /// </summary>
        public ResolveTo Target(ResolveToTarget target)
        {
            if (_targets == null)
                _targets = new ResolveToTargetCollection(Properties.New(Names.Target));
            else
                _targets.Clear();

            _targets?.Add(target);
            return this;
        }

        [Bindable(true)]
        public alnevan.galnelio.hub.condition.Condition Condition() { return _condition?.FirstOrDefault(); }
        /// <summary>
        /// Unlike the other condition setters shown, this creates the "Condition" collection even
        /// when null is passed. The collection is then left empty, so Condition() returns null.
        /// </summary>
        public ResolveTo Condition(alnevan.galnelio.hub.condition.Condition condition)
        {
            if (_condition == null)
                _condition = new alnevan.galnelio.hub.condition.ConditionCollection(Properties.New(Names.Condition));
            else
                _condition.Clear();

            if (condition != null)
                _condition.Add(condition);

            return this;
        }

        public ResolveTo() : base(Names.To)
        {
        }
        public ResolveTo(PropertyCollection properties) : base(properties)
        {
        }

        /// <summary>
        /// Rebuilds the target and condition wrappers from stored sub-collections; a missing one
        /// leaves its cached value unchanged.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            var targetProperties = Properties.Properties(Names.Target);
            if (targetProperties != null)
                _targets = new ResolveToTargetCollection(targetProperties);

            var conditionProperties = Properties.Properties(Names.Condition);
            if (conditionProperties != null)
                _condition = new alnevan.galnelio.hub.condition.ConditionCollection(conditionProperties);
        }

        internal static class Names
        {
            public const string To = "To";
            public const string Target = "Target";
            public const string Condition = "Condition";
        }
    }

    [Bindable(true)]
    public class ResolveToQuery : ResolveToTarget
    {
        /// <summary>
        /// Stored as a single string under "MatchPaths".
        /// </summary>
        [Bindable(true)]
        public string MatchPaths() { return Properties.String(Names.MatchPaths); }
        public ResolveToQuery MatchPaths(string matchPaths) { Properties.String(Names.MatchPaths, matchPaths); return this; }

        public ResolveToQuery() : base(Names.Query)
        {
        }

        public ResolveToQuery(PropertyCollection properties) : base(properties)
        {
        }

        /// <summary>
        /// Query is also the name ResolveToTarget.Create matches.
        /// </summary>
        internal static class Names
        {
            public const string Query = "Query";
            public const string MatchPaths = "MatchPaths";
        }
    }

    [Bindable(true)]
    public abstract class ResolveToTarget : Propertied
    {
        public ResolveToTarget(string name) : base(name)
        {
        }
        public ResolveToTarget(PropertyCollection properties) : base(properties)
        {
        }

        /// <summary>
        /// Query is the only recognised target; other names return null.
        /// </summary>
        public static ResolveToTarget Create(PropertyCollection properties)
        {
            if (properties.PropertyName == ResolveToQuery.Names.Query)
                return new ResolveToQuery(properties);
            return null;
        }

        private static class Names
        {
            public const string Target = "Target";
        }
    }

    [Bindable(true)]
    public class ResolveToTargetCollection : PropertiedCollection<ResolveToTarget>
    {
        public ResolveToTargetCollection(string name) : base(name, ResolveToTarget.Create)
        {
        }
        public ResolveToTargetCollection(PropertyCollection properties) : base(properties, ResolveToTarget.Create)
        {
        }
    }

    /// <summary>
    /// get data from system object
    /// </summary>
    /// <code>
    /// System  = (string) {
    ///          Field=(string) {...}
    ///          From = (string) {
    ///             Path=(string) {...},
    ///             Context=(string) {...},
    ///             Source=(string) {...},
    ///         }, //[Optional: Default is empty]
    ///          To = (string) {
    ///             Target=(string) {...},
    ///             Condition=(string) {...}
    ///         }, //[Optional: Default is empty]
    /// }
    /// </code>
    public class SystemResolve : Resolve
    {
        /// <summary>
        /// The name of system field, "Created User" or "Referenced User"
        /// </summary>
        public string Name() { return Properties.String("Name"); }
        /// <summary>
        /// The name is stored under a literal "Name" key. The default constructor uses
        /// Names.System, the key Resolve.Create matches.
        /// </summary>
        public SystemResolve Name(string name) { Properties.String("Name", name); return this; }
        public SystemResolve() : base(Names.System)
        {
        }
        public SystemResolve(PropertyCollection properties) : base(properties)
        {
        }
        internal static class Names
        {
            public const string System = "System";
        }
    }
}
