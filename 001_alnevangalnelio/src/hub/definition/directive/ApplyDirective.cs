/*
 * Describes an apply directive: two string settings, a name and a map definition, plus an ordered
 * list of assignments. The assignments live in an AssignmentCollection backed by the "Assignments"
 * child collection. That collection is created on first use by Assignment or IBuild.Prepare, or
 * rebuilt from stored properties by onPropertiesSet.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.definition.assignment;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;
using alnevan.galnelio.resourcebuilder.attribute;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.directive
{
    [Bindable(true)]
    public class ApplyDirective : Directive, IBuild
    {
        /// <summary>
        /// Null until an assignment is added, Prepare runs or stored assignments are loaded.
        /// </summary>
        private AssignmentCollection _assignments;

        [Bindable(true)]
        [StoreDirectiveEditor]
        public string Name()
        {
            return Properties.String(Names.Name);
        }

        public ApplyDirective Name(string name)
        {
            Properties.String(Names.Name, name);
            return this;
        }

        [Bindable(true)]
        [MapDefEditor]
        public string MapDef()
        {
            return Properties.String(Names.MapDef);
        }
        public ApplyDirective MapDef(string mapDef)
        {
            Properties.String(Names.MapDef, mapDef);
            return this;
        }

        /// <summary>
        /// Returns the shared empty ordered list when no collection exists, so callers can iterate
        /// without a null check.
        /// </summary>
        [Bindable(true)]
        public IOrdered<Assignment> Assignments()
        {
            var list = _assignments;
            return list != null ? list : OrderedHelper<Assignment>.Empty;
        }
        public ApplyDirective Assignment(Assignment assignment)
        {
            createAssignments();
            _assignments.Add(assignment);
            return this;
        }

        /// <summary>
        /// Creates the collection at most once; later calls keep the existing one, so earlier
        /// assignments are not lost.
        /// </summary>
        private void createAssignments()
        {
            if (_assignments == null)
            {
                _assignments = new AssignmentCollection(Properties.New(Names.Assignments));
            }
        }

        /// <summary>
        /// Expects the collection to exist already, created through Assignment, Prepare or loaded
        /// properties.
        /// </summary>
        public ApplyDirective RemoveAssignment(Assignment assignment)
        {
            _assignments.Remove(assignment);
            return this;
        }

        public ApplyDirective()
            : base(Names.Apply)
        {
        }

        public ApplyDirective(PropertyCollection properties)
            : base(properties)
        {
        }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            PropertyCollection assignments;

            assignments = Properties.Properties(Names.Assignments);
            if (assignments != null)
            {
                _assignments = new AssignmentCollection(assignments);
            }            
        }

        /// <summary>
        /// Makes sure the assignment collection and its "Assignments" child exist, so afterwards
        /// Assignments() returns the live collection rather than the empty placeholder.
        /// </summary>
        void IBuild.Prepare()
        {
            createAssignments();
        }


        private static class Names
        {
            public const string Apply = "Apply";
            public const string Name = "Name";
            public const string MapDef = "MapDef";
            public const string Assignments = "Assignments";
        }
    }
}
