/*
 * Configures a cost item that totals work breakdown items, storing CostUnits and Entities strings
 * under their own keys. Its parameterless constructor names the collection WorkBreakdownItemTotal,
 * the constant CostVariableItemCollection matches to recreate this type. The hiding Name setter
 * keeps chained calls typed as this class.
 */
using System.ComponentModel;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition.variable.cost
{
    [Bindable(true)]
    public class WorkBreakdownItemTotalVariableItem : CostVariableItem {
        public new WorkBreakdownItemTotalVariableItem Name(string name) {
            // The cast succeeds because the base setter returns this same instance.
            return (WorkBreakdownItemTotalVariableItem)base.Name(name);
        }

        [Bindable(true)]
        public string CostUnits()
        {
            return Properties.String(Names.CostUnits);
        }

        /// <summary>
        /// CostUnits is stored as one string, with no splitting or checking here.
        /// </summary>
        public WorkBreakdownItemTotalVariableItem CostUnits(string costUnits)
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

        public WorkBreakdownItemTotalVariableItem Entities(string entities)
        {
            Properties.String(Names.Entities, entities);
            return this;
        }

        public WorkBreakdownItemTotalVariableItem():base(Names.WorkBreakdownItemTotal) { }
        public WorkBreakdownItemTotalVariableItem(PropertyCollection properties) : base(properties) { }

        internal static class Names {
            public const string WorkBreakdownItemTotal = "WorkBreakdownItemTotal";
            public const string CostUnits = "CostUnits";
            public const string Entities = "Entities";
        }
    }
}
