/*
 * Points a cost tax at an entity definition through one EntityDef string stored in a node named
 * Tax; EntityDefCost holds at most one under its Tax key.
 */
using alnevan.galnelio.property;
using System.ComponentModel;

namespace alnevan.galnelio.entity.cost.tax
{
    [Bindable(true)]
    public class EntityDefCostTax : Propertied
    {
        public EntityDefCostTax() : base(Names.Tax)
        {
        }

        public EntityDefCostTax(PropertyCollection properties) : base(properties)
        {
        }

        public string EntityDef()
        {
            // Literal key, also used by the setter below.
            return Properties.String("EntityDef");
        }

        public EntityDefCostTax EntityDef(string entityDef)
        {
            Properties.String("EntityDef", entityDef);
            return this;
        }

        public static class Names
        {
            public const string Tax = "Tax";
        }
    }
}
