/*
 * Describes an assertion directive: a path with a path mode (AllOf by default), a caption, an
 * ordered list of Assert items, a list of variables and an optional Dump. Each list lives in a
 * collection backed by its own child of the directive's properties, created on first add or by
 * IBuild.Prepare. The Dump is stored as a child and cached in a field. onPropertiesSet rebuilds
 * all three fields from the stored children, so directives loaded from properties and directives
 * built in code read the same way.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.hub.definition.directive.diagnostics;
using alnevan.galnelio.hub.definition.variable;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;
using alnevan.galnelio.resourcebuilder.attribute;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.directive
{
    [Bindable(true)]
    public class AssertionDirective : Directive, IBuild
    {
        private Dump _dump;
        private AssertCollection _asserts;
        private VariableCollection _variables;

        [Bindable(true)]
        [PathEditor]
        public string Path()
        {
            return Properties.String(Names.Path);
        }

        public AssertionDirective Path(string path)
        {
            Properties.String(Names.Path, path);
            return this;
        }

        [Bindable(true)]
        public PathMode PathMode()
        {
            // Inside this class the name PathMode refers to the method, so the enum default must
            // be written with its full namespace.
            return Properties.EnumOrDefault(Names.PathMode, alnevan.galnelio.hub.condition.PathMode.AllOf);
        }

        public AssertionDirective PathMode(PathMode pathMode)
        {
            Properties.Enum(Names.PathMode, pathMode);
            return this;
        }

        [Bindable(true)]
        [LabelEditor]
        public string Caption()
        {
            return Properties.String(Names.Caption);
        }

        public AssertionDirective Caption(string value)
        {
            Properties.String(Names.Caption, value);
            return this;
        }

        /// <summary>
        /// Returns the shared empty list until asserts exist, so callers need no null check.
        /// </summary>
        [Bindable(true)]
        public IOrdered<Assert> Asserts()
        {
            var list = _asserts;
            return list != null ? list : OrderedHelper<Assert>.Empty;
        }

        public AssertionDirective Assert(Assert assert)
        {
            createAsserts();
            _asserts.Add(assert);
            return this;
        }


        /// <summary>
        /// Uses the same empty-list fallback as Asserts(); the collection is created by Variable or
        /// Prepare.
        /// </summary>
        [Bindable(true)]
        [IsSorted(false)]
        public IOrdered<Variable> Variables()
        {
            var list = _variables;
            return list != null ? list : OrderedHelper<Variable>.Empty;
        }

        public AssertionDirective Variable(Variable variable)
        {
            createVariables();
            _variables.Add(variable);
            return this;
        }

        public Dump Dump()
        {
            return _dump;
        }

        /// <summary>
        /// Writes the child properties before caching the object, so the stored data and the field
        /// agree. Passing null hands null to Properties.Properties and clears the cached Dump.
        /// </summary>
        public AssertionDirective Dump(Dump dump)
        {
            Properties.Properties(Names.Dump, dump == null ? null : dump.Properties);
            _dump = dump;
            return this;
        }

        /// <summary>
        /// Expects the asserts collection to exist already, created through Assert, Prepare or
        /// loaded properties.
        /// </summary>
        public AssertionDirective RemoveAssert(Assert assert)
        {
            _asserts.Remove(assert);
            return this;
        }

        public AssertionDirective() : base(Names.Assertion)
        {
        }

        public AssertionDirective(PropertyCollection properties) : base(properties)
        {
        }

        /// <summary>
        /// Each child is optional, and a missing one leaves its field unchanged. For example, a
        /// fresh load with a stored "Asserts" child but no "Dump" child yields the asserts and a
        /// null Dump.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            PropertyCollection propertyCollection;
            propertyCollection = Properties.Properties(Names.Asserts);
            if (propertyCollection != null)
            {
                _asserts = new AssertCollection(propertyCollection);
            }

            propertyCollection = Properties.Properties(Names.Variables);
            if (propertyCollection != null)
            {
                _variables = new VariableCollection(propertyCollection);
            }

            propertyCollection = Properties.Properties(Names.Dump);
            if (propertyCollection != null)
            {
                _dump = new Dump(propertyCollection);
            }
        }

        private void createAsserts()
        {
            if (_asserts == null)
            {
                _asserts = new AssertCollection(Properties.New(Names.Asserts));
            }
        }

        private void createVariables()
        {
            if (_variables == null)
            {
                _variables = new VariableCollection(Properties.New(Names.Variables));
            }
        }

        /// <summary>
        /// Creates both lists but not the Dump, which stays null unless it is set or loaded.
        /// </summary>
        void IBuild.Prepare()
        {
            createAsserts();
            createVariables();
        }

        private static class Names
        {
            public const string Assertion = "Assertion";
            public const string Path = "Path";
            public const string Asserts = "Asserts";
            public const string Variables = "Variables";
            public const string Caption = "Caption";
            public const string Dump = "Dump";
            public const string PathMode = "PathMode";

        }
    }
}
