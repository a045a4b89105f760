/*
 * A variable definition with no settings of its own beyond the base, named VariableSet so that
 * VariableCollection turns such entries back into this type.
 */
using System.ComponentModel;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition.variable {
    [Bindable(true)]
    public class VariableSetVariable : Variable<VariableSetVariable>  {

        public VariableSetVariable() : base(Names.VariableSet) {
        }

        public VariableSetVariable(PropertyCollection properties) : base(properties) { }

        private static class Names {
            public const string VariableSet = "VariableSet";
        }
    }
}
