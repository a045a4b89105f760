/*
 * An action holding a source, a path with a match mode, an ordered list of asserts and an ordered
 * list of variables. The source is cached in a field and mirrored into properties by its setter.
 * Both lists are created lazily on the first add or by IBuild.Prepare, and rebuilt from stored
 * properties in onPropertiesSet. The getters never create storage; a list that does not exist
 * comes back as a shared empty list.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.hub.definition.directive;
using alnevan.galnelio.hub.definition.variable;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition.form.action
{
    [System.ComponentModel.Bindable(true)]
    public class AssertionAction : Action, IBuild
    {
        private AssertCollection _asserts;
        private Sourcing _from;
        private VariableCollection _variables;

        /// <summary>
        /// Key strings for stored values. Assertion is also the name a new instance is created
        /// under, which the action collection uses to pick this type.
        /// </summary>
        internal static class Names
        {
            public const string Assertion = "Assertion";
            public const string Asserts = "Asserts";
            public const string From = "From";
            public const string Path = "Path";
            public const string PathMode = "PathMode";
            public const string Variables = "Variables";
        }

        [System.ComponentModel.Bindable(true)]
        public Sourcing From()
        {
            return _from;
        }

        /// <summary>
        /// The properties are written before the field; passing null passes null properties and
        /// clears the cached source.
        /// </summary>
        public AssertionAction From(Sourcing sourcing)
        {
            Properties.Properties(Names.From, sourcing?.Properties);
            _from = sourcing;
            return this;
        }

        [System.ComponentModel.Bindable(true)]
        [PathEditor]
        public string Path()
        {
            return Properties.String(Names.Path);
        }

        public AssertionAction Path(string path)
        {
            Properties.String(Names.Path, path);
            return this;
        }

        [System.ComponentModel.Bindable(true)]
        public PathMode PathMode()
        {
            // AllOf is returned when no mode is stored.
            return Properties.EnumOrDefault(Names.PathMode, alnevan.galnelio.hub.condition.PathMode.AllOf);
        }

        public AssertionAction PathMode(PathMode pathMode)
        {
            Properties.Enum(Names.PathMode, pathMode);
            return this;
        }

        [System.ComponentModel.Bindable(true)]
        public IOrdered<Assert> Asserts()
        {
            var asserts = _asserts;
            return asserts == null ? OrderedHelper<Assert>.Empty : asserts;
        }

        public AssertionAction Assert(Assert assert)
        {
            // The collection is created first, so the add goes into the Asserts entry rather than
            // failing on a null field.
            createAsserts();
            _asserts.Add(assert);
            return this;
        }

        private void createAsserts()
        {
            if (_asserts == null)
            {
                _asserts = new AssertCollection(Properties.New(Names.Asserts));
            }
        }

        public AssertionAction RemoveAssert(Assert assert)
        {
            _asserts.Remove(assert);
            return this;
        }

        [System.ComponentModel.Bindable(true)]
        public IOrdered<Variable> Variables()
        {
            var variables = _variables;
            return variables == null ? OrderedHelper<Variable>.Empty : variables;
        }

        public AssertionAction Variable(Variable variable)
        {
            createVariables();
            _variables.Add(variable);
            return this;
        }

        private void createVariables()
        {
            if (_variables == null)
            {
                _variables = new VariableCollection(Properties.New(Names.Variables));
            }
        }

        public AssertionAction()
            : base(Names.Assertion)
        {
        }

        public AssertionAction(PropertyCollection properties)
            : base(properties)
        {
        }

        /// <summary>
        /// Lets subclasses be created under another name while keeping all of the assertion
        /// behavior.
        /// </summary>
        protected AssertionAction(string name)
            : base(name)
        {
        }

        /// <summary>
        /// Each cached object is replaced only when its entry exists; otherwise the field keeps its
        /// current value.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            PropertyCollection asserts = Properties.Properties(Names.Asserts);
            if (asserts != null)
            {
                _asserts = new AssertCollection(asserts);
            }

            PropertyCollection from = Properties.Properties(Names.From);
            if (from != null)
            {
                _from = new Sourcing(from);
            }

            PropertyCollection variables = Properties.Properties(Names.Variables);
            if (variables != null)
            {
                _variables = new VariableCollection(variables);
            }
        }

        /// <summary>
        /// An explicit interface method, so it can only be called through IBuild. It makes both
        /// lists exist as entries even when empty; the source is not created here.
        /// </summary>
        void IBuild.Prepare()
        {
            createAsserts();
            createVariables();
        }
    }
}
