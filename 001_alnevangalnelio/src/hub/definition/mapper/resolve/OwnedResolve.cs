/*
 * Defines an entity resolve named Owned and the grouping definition it can carry. OwnedResolve
 * adds an optional WithExisting mode and a Group child to the EntityResolve settings.
 * OwnedResolveGroup holds a list of group fields, a list of variables, a paths string and an
 * optional ordering path and direction. Its two lists are wrapped lazily when first added to,
 * rebuilt from stored nodes in onPropertiesSet, or created by IBuild.Prepare. The concatenate and
 * count field classes are field kinds that store their settings as strings under their own keys.
 */
using System.ComponentModel;
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.definition.mapper.@resolve;
using alnevan.galnelio.hub.definition.variable;
using alnevan.galnelio.resourcebuilder;
using alnevan.galnelio.resourcebuilder.attribute;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.mapper.resolve
{
    [Bindable(true)]
    public class OwnedResolve : EntityResolve<OwnedResolve>
    {
        /// <summary>
        /// Cached wrapper for the Group child node; it stays null until a group is set or loaded.
        /// </summary>
        private OwnedResolveGroup _group;

        /// <summary>
        /// Read with EnumOrNull rather than the EnumOrDefault used elsewhere, so this getter has no
        /// fallback member.
        /// </summary>
        [Bindable(true)]
        public OwnedResolveWithExistingType? WithExisting() => Properties.EnumOrNull<OwnedResolveWithExistingType>(Names.WithExisting);

        public OwnedResolve WithExisting(OwnedResolveWithExistingType? withExisting)
        {
            Properties.Enum(Names.WithExisting, withExisting);
            return this;
        }

        [Bindable(true)]
        public OwnedResolveGroup Group() => _group;

        /// <summary>
        /// Stores the group's property collection under Group and caches the object; passing null
        /// stores null and clears the cache.
        /// </summary>
        public OwnedResolve Group(OwnedResolveGroup group)
        {
            Properties.Properties(Names.Group, group?.Properties);
            _group = group;
            return this;
        }

        public OwnedResolve() : base(Names.Owned)
        {
        }

        public OwnedResolve(PropertyCollection properties) : base(properties)
        {
        }

        /// <summary>
        /// The base call restores EachSource and Mapper first; then a stored Group node is wrapped
        /// so Group() returns it.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            var group = Properties.Properties(Names.Group);

            if (group != null)
            {
                _group = new OwnedResolveGroup(group);
            }
        }

        internal static class Names
        {
            public const string Owned = "Owned";
            public const string Group = "Group";
            public const string WithExisting = "WithExisting";
        }
    }

    [Bindable(true)]
    public class OwnedResolveGroup : Propertied, IBuild
    {
        /// <summary>
        /// Wrappers over the Fields and Variables child nodes; each stays null until it is first
        /// added to, prepared or loaded.
        /// </summary>
        private OwnedResolveGroupFieldCollection _fields;
        private VariableCollection _variables;


        /// <summary>
        /// Returns a shared empty list when no field was ever added or loaded.
        /// </summary>
        [Bindable(true)]
        public IOrdered<OwnedResolveGroupField> Fields() => _fields ?? OrderedHelper<OwnedResolveGroupField>.Empty;

        /// <summary>
        /// Creates the Fields node on first use before appending to it.
        /// </summary>
        public OwnedResolveGroup AddField(OwnedResolveGroupField field)
        {
            createFields();
            _fields.Add(field);
            return this;
        }

        void createFields()
        {
            if (_fields == null)
            {
                _fields = new OwnedResolveGroupFieldCollection(Properties.New(Names.Fields));
            }
        }

        /// <summary>
        /// Does nothing if the Fields node was never created; it accepts only a count field.
        /// </summary>
        public OwnedResolveGroup RemoveField(OwnedResolveGroupCountField field)
        {
            _fields?.Remove(field);
            return this;
        }

        /// <summary>
        /// Paths is stored as one string; this class does not split it.
        /// </summary>
        [Bindable(true)]
        public string Paths() => Properties.String(Names.Paths);

        public OwnedResolveGroup Paths(string paths)
        {
            Properties.String(Names.Paths, paths);
            return this;
        }
        
        [Bindable(true)]
        [alnevan.galnelio.resourcebuilder.attribute.PathEditor]
        public string OrderByPath() => Properties.String(Names.OrderByPath);

        public OwnedResolveGroup OrderByPath(string orderByPath)
        {
            Properties.String(Names.OrderByPath, orderByPath);
            return this;
        }

        /// <summary>
        /// Read with EnumOrNull, so this getter has no fallback direction.
        /// </summary>
        [Bindable(true)]
        public OwnedResolveGroupOrderByDirection? OrderByDirection() => Properties.EnumOrNull<OwnedResolveGroupOrderByDirection>(Names.OrderByDirection);

        public OwnedResolveGroup OrderByDirection(OwnedResolveGroupOrderByDirection? orderByDirection)
        {
            Properties.Enum(Names.OrderByDirection, orderByDirection);
            return this;
        }

        [Bindable(true)]
        public IOrdered<Variable> Variables() => _variables ?? OrderedHelper<Variable>.Empty;

        /// <summary>
        /// Adds one variable, creating the Variables node first if it does not exist yet.
        /// </summary>
        public OwnedResolveGroup Variable(Variable variable)
        {
            createVariables();
            _variables.Add(variable);
            return this;
        }

        void createVariables()
        {
            if (_variables == null)
            {
                _variables = new VariableCollection(Properties.New(Names.Variables));
            }
        }

        public OwnedResolveGroup() : base(Names.Group)
        {
        }

        public OwnedResolveGroup(PropertyCollection properties) : base(properties)
        {
        }

        /// <summary>
        /// Wraps only the child nodes present in the loaded data; missing ones are created later on
        /// demand.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            var fields = Properties.Properties(Names.Fields);
            if(fields != null) _fields = new OwnedResolveGroupFieldCollection(fields);

            var variables = Properties.Properties(Names.Variables);
            if (variables != null) _variables = new VariableCollection(variables);
        }

        /// <summary>
        /// Ensures both list nodes exist even when they are empty.
        /// </summary>
        void IBuild.Prepare()
        {
            createFields();
            createVariables();
        }

        internal static class Names
        {
            public const string Group = "Group";
            public const string Fields = "Fields";
            public const string Paths = "Paths";
            public const string OrderByPath = "OrderByPath";
            public const string OrderByDirection = "OrderByDirection";
            public const string Variables = "Variables";
        }
    }

    /// <summary>
    /// Field kind named Concatenate that stores source paths, an expression and a new-line string,
    /// all as plain strings.
    /// </summary>
    [Bindable(true)]
    public class OwnedResolveGroupConcatenateField : OwnedResolveGroupField
    {
        [Bindable(true)]
        public string Paths() => Properties.String(Names.Paths);

        public OwnedResolveGroupConcatenateField Paths(string paths)
        {
            Properties.String(Names.Paths, paths);
            return this;
        }

        [Bindable(true)]
        [ExpressionEditor]
        public string Expression() => Properties.String(Names.Expression);

        public OwnedResolveGroupConcatenateField Expression(string expression)
        {
            Properties.String(Names.Expression, expression);
            return this;
        }

        [Bindable(true)]
        public string NewLine() => Properties.String(Names.NewLine);

        public OwnedResolveGroupConcatenateField NewLine(string newLine)
        {
            Properties.String(Names.NewLine, newLine);
            return this;
        }

        public OwnedResolveGroupConcatenateField() : base(Names.Concatenate)
        {
        }

        public OwnedResolveGroupConcatenateField(PropertyCollection properties) : base(properties)
        {
        }

        public static class Names
        {
            public const string Concatenate = "Concatenate";
            public const string Paths = "Paths";
            public const string Expression = "Expression";
            public const string NewLine = "NewLine";
        }
    }


    /// <summary>
    /// Field kind named Count whose only setting is a variables string; it is also the type that
    /// RemoveField accepts.
    /// </summary>
    [Bindable(true)]
    public class OwnedResolveGroupCountField : OwnedResolveGroupField
    {
        /// <summary>
        /// The key is also named Variables, but here it holds a string on this field, separate from
        /// the group's Variables list node.
        /// </summary>
        [Bindable(true)]
        public string Variables() => Properties.String(Names.Variables);

        public OwnedResolveGroupCountField Variables(string variables)
        {
            Properties.String(Names.Variables, variables);
            return this;
        }

        public OwnedResolveGroupCountField() : base(Names.Count)
        {
        }

        public OwnedResolveGroupCountField(PropertyCollection properties) : base(properties)
        {
        }

        public static class Names
        {
            public const string Count = "Count";
            public const string Variables = "Variables";
        }
    }
}
