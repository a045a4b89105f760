/*
 * Abstract base for cost variable items that adds a Name string, stored under the key Name, to a
 * Propertied object. Subclasses hide the setter so it returns their own type.
 */
using System.ComponentModel;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;

namespace alnevan.galnelio.hub.definition.variable.cost
{
    public abstract class CostVariableItem: Propertied
    {
        [Bindable(true)]
        public string Name()
        {
            return Properties.String("Name");
        }

        public CostVariableItem Name(string name)
        {
            Properties.String("Name", name);
            return this;
        }
        public CostVariableItem(string name) : base(name) { }
        public CostVariableItem(PropertyCollection properties) : base(properties) { }

      
    }
}
