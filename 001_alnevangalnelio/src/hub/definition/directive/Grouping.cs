/*
 * Describes grouping entities by a path, with directives to run before and after, a
 * GroupingVariables object naming the variables involved, and a variable scope. Path and scope are
 * strings in the property collection. The pre and post lists are DirectiveCollection wrappers over
 * children under PreDirectives and PostDirectives, and the variables object is cached and stored
 * under Variables. The lists are created lazily on first add, or both at once by Prepare, and
 * onPropertiesSet rebuilds every wrapper whose key is present, so loaded and built instances read
 * alike. GroupingVariables holds the three variable names.
 */
using System.ComponentModel;
using alnevan.galnelio.collection;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;
using alnevan.galnelio.resourcebuilder;

namespace alnevan.galnelio.hub.definition.directive
{
    [Bindable(true)]
    public class Grouping : Propertied, IBuild
    {
        /// <summary>
        /// Null until a directive is added, Prepare runs, or loaded properties hold the key.
        /// </summary>
        DirectiveCollection _preDirectives;    
        DirectiveCollection _postDirectives;
        /// <summary>
        /// Cached copy of the object stored under Variables; it is returned as is, so it stays null
        /// when never set or loaded.
        /// </summary>
        GroupingVariables _groupingVariables;

        /* NAMES */
        static class Names
        {
            public const string Grouping = "Grouping";
            public const string Path = "Path";
            public const string PreDirectives = "PreDirectives";
            public const string PostDirectives = "PostDirectives";
            public const string Variables = "Variables";
            public const string VariableScope = "VariableScope";
        }

        [Bindable(true)]
        [ PathEditor ]
        public string Path()
        {
            return Properties.String(Names.Path);
        }
        
        public Grouping Path(string path)
        {
            Properties.String(Names.Path, path);
            return this;
        }

        /// <summary>
        /// Returns the shared empty list while the collection has not been created.
        /// </summary>
        [Bindable(true)]
        [ IsSorted( false ) ]
        public IOrdered<Directive> PreDirectives()
        {
            return _preDirectives ?? OrderedHelper<Directive>.Empty;
        }

        /// <summary>
        /// Creates the list on demand, then appends in call order.
        /// </summary>
        public Grouping PreDirective(Directive preDirective)
        {
            createPreDirectives();
            _preDirectives.Add(preDirective);

            return this;
        }

        [Bindable(true)]
        public GroupingVariables Variables()
        {
            return _groupingVariables;
        }

        /// <summary>
        /// The variables argument must be non-null, since its Properties are read directly to store
        /// under Variables.
        /// </summary>
        public Grouping Variables(GroupingVariables variables)
        {
            _groupingVariables = variables;
            Properties.Properties(Names.Variables, variables.Properties);
            return this;
        }

        [Bindable(true)]
        public string VariableScope()
        {
            return Properties.String(Names.VariableScope);
        }

        public Grouping VariableScope(string variableScope)
        {
            Properties.String(Names.VariableScope, variableScope);
            return this;
        }

        [Bindable(true)]
        [ IsSorted( false ) ]
        public IOrdered<Directive> PostDirectives()
        {
            return _postDirectives ?? OrderedHelper<Directive>.Empty;
        }

        public Grouping PostDirective(Directive postDirective)
        {
            createPostDirectives();
            _postDirectives.Add(postDirective);

            return this;
        }

        public Grouping()
            : base("Grouping")
        {
        }
        public Grouping(PropertyCollection properties)
            : base(properties)
        {
        }

        /// <summary>
        /// Each of the three wrappers is rebuilt only if its key is stored; missing keys leave the
        /// fields untouched.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            var preDirectives = Properties.Properties(Names.PreDirectives);

            if (preDirectives != null)
                _preDirectives = new DirectiveCollection(preDirectives);

            var postDirectives = Properties.Properties(Names.PostDirectives);

            if (postDirectives != null)
                _postDirectives = new DirectiveCollection(postDirectives);

            var groupingVariables = Properties.Properties(Names.Variables);

            if (groupingVariables != null)
                _groupingVariables = new GroupingVariables(groupingVariables);
        }

        void createPreDirectives()
        {
            if (_preDirectives == null)
                _preDirectives = new DirectiveCollection(
                    Properties.New(Names.PreDirectives));
        }

        void createPostDirectives()
        {
            if (_postDirectives == null)
                _postDirectives = new DirectiveCollection(
                    Properties.New(Names.PostDirectives));
        }

        /// <summary>
        /// Creates both lists at once, so the grouping has pre and post collections before building
        /// even if nothing was added.
        /// </summary>
        void IBuild.Prepare()
        {
            createPreDirectives();
            createPostDirectives();
        }
    }

    /// <summary>
    /// Holds the variable names; its default root name Variables matches the key under which
    /// Grouping stores it.
    /// </summary>
    [Bindable(true)]
    public class GroupingVariables : Propertied
    {
        public static class Names
        {
            public const string Variables = "Variables";
            public const string GroupedEntities = "GroupedEntities";
            public const string GroupingValue = "GroupingValue";
            public const string GroupingEntity = "GroupingEntity";
        }

        public GroupingVariables () : base("Variables") { }
        public GroupingVariables (PropertyCollection properties) : base(properties) { }

        [Bindable(true)]
        public string GroupedEntities()
        {
            return Properties.String(Names.GroupedEntities);
        }

        /// <summary>
        /// Each setter writes one name and returns the instance, so all three can be chained.
        /// </summary>
        public GroupingVariables GroupedEntities(string name)
        {
            Properties.String(Names.GroupedEntities, name);
            return this;
        }

        [Bindable(true)]
        public string GroupingEntity()
        {
            return Properties.String(Names.GroupingEntity);
        }

        public GroupingVariables GroupingEntity(string name)
        {
            Properties.String(Names.GroupingEntity, name);
            return this;
        }

        [Bindable(true)]
        public string GroupingValue()
        {
            return Properties.String(Names.GroupingValue);
        }

        public GroupingVariables GroupingValue(string name)
        {
            Properties.String(Names.GroupingValue, name);
            return this;
        }
    }
}
