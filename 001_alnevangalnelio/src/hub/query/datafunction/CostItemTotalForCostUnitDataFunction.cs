/*
 * Configuration for the data function registered as CostItemTotalForCostUnit. It keeps a cost unit
 * name in its properties and exposes that name as its single query parameter.
 */
using System;
using alnevan.galnelio.parameter;
using alnevan.galnelio.property;


namespace alnevan.galnelio.hub.query.datafunction
{
    public class CostItemTotalForCostUnitDataFunction : DataFunction<CostItemTotalForCostUnitDataFunction>
    {
        private ParameterCollection _parameters;

        public string CostUnitName() { return Properties.String(Names.CostUnitName); }
        public CostItemTotalForCostUnitDataFunction CostUnitName(string costUnitName) { Properties.String(Names.CostUnitName, costUnitName); return this; }

        public override ParameterCollection Parameters()
        {
            // Built once, on the first call, from the CostUnitName value at that moment; every
            // later call returns the same collection instance.
            if (_parameters == null)
            {
                _parameters = new ParameterCollection();
                _parameters.Add(new Parameter(Names.CostUnitName, CostUnitName()));
            }
            return _parameters;
        }

        /// <summary>
        /// Registers under CostItemTotalForCostUnit, the name that DataFunctionCollection switches
        /// on.
        /// </summary>
        public CostItemTotalForCostUnitDataFunction() : base(Names.CostItemTotalForCostUnit)
        {
        }

        public CostItemTotalForCostUnitDataFunction(PropertyCollection properties) : base(properties)
        {
        }


        private static class Names
        {
            public const string CostItemTotalForCostUnit = "CostItemTotalForCostUnit";
            public const string CostUnitName = "CostUnitName";
        }
    }
}
