/*
 * Configures a cost item that totals cost items, storing a CostUnits string and an Entities string
 * as keys of its property collection. The parameterless constructor names the collection
 * CostItemTotal, which CostVariableItemCollection matches to rebuild this type. Name is
 * re-declared so chained calls keep this type.
 */
using System.ComponentModel;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.variable.cost {
    [Bindable(true)]
    public class CostItemTotalVariableItem : CostVariableItem {
        /// <summary>
        /// The cast holds because the base setter returns the same instance.
        /// </summary>
        public new CostItemTotalVariableItem Name(string name) {
            return (CostItemTotalVariableItem)base.Name(name);
        }

        [Bindable(true)]
        public string CostUnits()
        {
            return Properties.String(Names.CostUnits);
        }

        public CostItemTotalVariableItem CostUnits(string costUnits)
        {
            Properties.String(Names.CostUnits, costUnits);
            return this;
        }


        /// <summary>
        /// Entities to select
        /// </summary>
        /// <returns></returns>
        [Bindable(true)]
        public string Entities()
        {
            return Properties.String(Names.Entities);
        }

        public CostItemTotalVariableItem Entities(string entities)
        {
            Properties.String(Names.Entities, entities);
            return this;
        }

        public CostItemTotalVariableItem():base(Names.CostItemTotal) { }
        public CostItemTotalVariableItem(PropertyCollection properties) : base(properties) { }

        internal static class Names {
            public const string CostItemTotal = "CostItemTotal";
            public const string Entities = "Entities";
            public const string CostUnits = "CostUnits";
        }
    }
}
