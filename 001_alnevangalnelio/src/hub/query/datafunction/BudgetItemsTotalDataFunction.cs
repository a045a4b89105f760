/*
 * Configuration for the data function registered as BudgetItemsTotal. Its only setting is a cost
 * unit name held in its properties. Parameters builds a new collection on every call, so the
 * result reflects the current CostUnitName.
 */
using System;
using alnevan.galnelio.parameter;
using alnevan.galnelio.property;
using alnevan.galnelio.hub.entity;

namespace alnevan.galnelio.hub.query.datafunction
{
    public class BudgetItemsTotalDataFunction : DataFunction<BudgetItemsTotalDataFunction>
    {
        private ParameterCollection _parameters;

        public string CostUnitName() { return Properties.String(Names.CostUnitName); }
        public BudgetItemsTotalDataFunction CostUnitName(string costUnitName) { Properties.String(Names.CostUnitName, costUnitName); return this; }

        public override ParameterCollection Parameters()
        {
            // return a new parameter collection with the CostUnitName parameter
            return new ParameterCollection().Add(Names.CostUnitName, CostUnitName());
        }

        /// <summary>
        /// The parameterless constructor names the function BudgetItemsTotal, the key that
        /// DataFunctionCollection maps back to this class.
        /// </summary>
        public BudgetItemsTotalDataFunction() : base(Names.BudgetItemsTotal)
        {
        }

        public BudgetItemsTotalDataFunction(PropertyCollection properties) : base(properties)
        {
        }


        private static class Names
        {
            public const string BudgetItemsTotal = "BudgetItemsTotal";
            public const string CostUnitName = "CostUnitName";
        }
    }
}
