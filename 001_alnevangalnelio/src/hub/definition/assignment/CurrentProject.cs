/*
 * An assignment with no settings beyond those of its base classes; its data type is Entity, and
 * the name "CurrentProject" it gives new instances is the key AssignmentCollection uses to
 * recreate it.
 */
using System.ComponentModel;

using alnevan.galnelio.entity;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.assignment {
    [Bindable(true)]
    public class CurrentProject : VariableAssignment {
        internal static class Names {
            public const string CurrentProject = "CurrentProject";
        }

        public override EntityAttributeDataType DataType() {
            return EntityAttributeDataType.Entity;
        }

        public CurrentProject() : base(Names.CurrentProject) { }

        public CurrentProject(PropertyCollection properties) : base(properties) { }

        public override object Clone() {
            return new CurrentProject(Properties.Clone());
        }
    }
}
