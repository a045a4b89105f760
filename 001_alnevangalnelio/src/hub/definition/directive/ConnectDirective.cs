/*
 * Holds a connect directive's ordered list of connect operations, one assignment list and three
 * mapping lists, each backed by a child property collection under its own key. The collection
 * fields start null. They are filled from stored child collections in onPropertiesSet, created
 * lazily when an operation is added, or all created at once by IBuild.Prepare. Getters return the
 * field, or an empty ordered list while it is still null, and the setters return this so calls
 * chain.
 */
using System.ComponentModel;

using alnevan.galnelio.collection;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.hub.definition.assignment;
using alnevan.galnelio.hub.definition.directive.connect;
using alnevan.galnelio.hub.definition.mapping;
using alnevan.galnelio.resourcebuilder;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition.directive
{
    [Bindable(true)]
    public class ConnectDirective : Directive<ConnectDirective>, IBuild
    {
        public static class Names
        {
            /// <summary>
            /// Must equal the "Connect" case in Directive.Create so that stored data is rebuilt as
            /// this type; the other names are the keys of the child collections.
            /// </summary>
            public const string Connect = "Connect";
            public const string Operations = "Operations";
            public const string Assignments = "Assignments";
            public const string Mappings = "Mappings";
            public const string SourceMappings = "SourceMappings";
            public const string FromMappings = "FromMappings";
        }

        /// <summary>
        /// Each collection field wraps a child of Properties and stays null until it is loaded,
        /// added to or prepared, which is why the getters fall back to OrderedHelper.Empty.
        /// </summary>
        private ConnectOperationCollection _operations;
        private ConditionCollection _itemsConditions;
        private AssignmentCollection _assignments;
        private MappingCollection _mappings;
        private MappingCollection _sourceMappings;
        private MappingCollection _fromMappings;

        public ConnectDirective()
            : base(Names.Connect)
        {
        }

        public ConnectDirective(property.PropertyCollection properties)
            : base(properties)
        {
        }

        [Bindable(true)]
        public bool? DisablePersistence()
        {
            // The key is written as a literal rather than through Names, so the reader and the
            // writer must keep using the same string.
            return Properties.BoolOrDefault("DisablePersistence");
        }

        public ConnectDirective DisablePersistence(bool? disablePersistence)
        {
            Properties.Bool("DisablePersistence", disablePersistence);
            return this;
        }


        [Bindable(true)]
        public IOrdered<Assignment> Assignments()
        {
            return _assignments ?? OrderedHelper<Assignment>.Empty;
        }

        [Bindable(true)]
        public IOrdered<Mapping> Mappings()
        {
            return _mappings ?? OrderedHelper<Mapping>.Empty;
        }

        [Bindable(true)]
        public IOrdered<Mapping> SourceMappings()
        {
            return _sourceMappings ?? OrderedHelper<Mapping>.Empty;
        }

        [Bindable(true)]
        public IOrdered<Mapping> FromMappings()
        {
            return _fromMappings ?? OrderedHelper<Mapping>.Empty;
        }

        [Bindable(true), IsSorted(false)]
        public IOrdered<ConnectOperation> Operations()
        {
            return _operations ?? OrderedHelper<ConnectOperation>.Empty;
        }

        private void createOperations()
        {
            // Creates the child collection only when none exists, so operations loaded in
            // onPropertiesSet or added earlier are kept rather than replaced by an empty list.
            if (_operations == null)
            {
                _operations = new ConnectOperationCollection(Properties.New(Names.Operations));
            }
        }

        private void createAssignments()
        {
            if (_assignments == null)
            {
                _assignments = new AssignmentCollection(Properties.New(Names.Assignments));
            }
        }

        private void createMappings()
        {
            if (_mappings == null)
            {
                _mappings = new MappingCollection(Properties.New(Names.Mappings));
            }
        }

        private void createSourceMappings()
        {
            if (_sourceMappings == null)
            {
                _sourceMappings = new MappingCollection(Properties.New(Names.SourceMappings));
            }
        }

        private void createFromMappings()
        {
            if (_fromMappings == null)
            {
                _fromMappings = new MappingCollection(Properties.New(Names.FromMappings));
            }
        }

        public ConnectDirective Operation(ConnectOperation value)
        {
            // Makes sure the collection exists before adding. The first call creates the
            // Operations child collection, and later calls append in call order.
            createOperations();

            _operations.Add(value);

            return this;
        }

        protected override void onPropertiesSet()
        {
            // The base call runs first so the shared condition, scope and execution options are
            // loaded before this directive's own collections.
            base.onPropertiesSet();

            var operations = Properties.Properties(Names.Operations);

            // A missing key leaves the field as it was, so a directive with no stored operations
            // keeps a null field and Operations() returns the empty list.
            if (operations != null)
            {
                _operations = new ConnectOperationCollection(operations);
            }

            var assignments = Properties.Properties(Names.Assignments);

            if (assignments != null)
            {
                _assignments = new AssignmentCollection(assignments);
            }

            var mappings = Properties.Properties(Names.Mappings);

            if (mappings != null)
            {
                _mappings = new MappingCollection(mappings);
            }

            var sourceMappings = Properties.Properties(Names.SourceMappings);

            if (sourceMappings != null)
            {
                _sourceMappings = new MappingCollection(sourceMappings);
            }

            var fromMappings = Properties.Properties(Names.FromMappings);

            if (fromMappings != null)
            {
                _fromMappings = new MappingCollection(fromMappings);
            }
        }

        void IBuild.Prepare()
        {
            // After Prepare every collection field is non-null, so each list has a child property
            // collection under its key even when empty. Assignments and the three mapping lists
            // have no adder in this class, so apart from onPropertiesSet this is the only place
            // they are created.
            createOperations();
            createAssignments();
            createMappings();
            createSourceMappings();
            createFromMappings();
        }
    }
}
