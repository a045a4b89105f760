/*
 * A map that holds an ordered list of assignments inside its property collection, together with a
 * collection type that rebuilds one map for each stored child. The assignment list is created
 * lazily under the "Assignments" key, either by the first added assignment or by IBuild.Prepare.
 * It is rebuilt from stored properties in onPropertiesSet, where AssignmentCollection picks each
 * assignment's subclass by name.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.definition.assignment;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;

namespace alnevan.galnelio.hub.definition.bindingsource {
    public class BindingSourceMap : Propertied, IBuild {
        private static class Names {
            public const string Map = "Map";
            public const string Assignments = "Assignments";
        }

        private AssignmentCollection _assignments;

        public BindingSourceMap Assignment(Assignment assignment) {
            createAssignments();

            _assignments.Add(assignment);

            return this;
        }

        private void createAssignments() {
            if (_assignments == null) {
                _assignments = new AssignmentCollection(Properties.New(Names.Assignments));
            }
        }

        /// <summary>
        /// Does nothing when no list has been created yet.
        /// </summary>
        public BindingSourceMap RemoveAssignment(Assignment assignment) {
            _assignments?.Remove(assignment);

            return this;
        }

        /// <summary>
        /// Returns OrderedHelper's empty list instead of null when no list has been created.
        /// </summary>
        public IOrdered<Assignment> Assignments() {
            return _assignments ?? OrderedHelper<Assignment>.Empty;
        }

        public BindingSourceMap() : base(Names.Map) { }

        public BindingSourceMap(PropertyCollection properties) : base(properties) { }

        protected override void onPropertiesSet() {
            base.onPropertiesSet();

            PropertyCollection assignments = Properties.Properties(Names.Assignments);
            if (assignments != null) {
                this._assignments = new AssignmentCollection(assignments);
            }
        }

        void IBuild.Prepare() {
            createAssignments();
        }
    }

    public class BindingSourceMapCollection : PropertiedCollection<BindingSourceMap> {
        public BindingSourceMapCollection(string name) : base(name, createBindingSourceMap) { }

        public BindingSourceMapCollection(PropertyCollection properties) : base(properties, createBindingSourceMap) { }

        /// <summary>
        /// Every stored child becomes a BindingSourceMap, whatever its name.
        /// </summary>
        private static BindingSourceMap createBindingSourceMap(PropertyCollection properties) {
            return new BindingSourceMap(properties);
        }
    }
}
