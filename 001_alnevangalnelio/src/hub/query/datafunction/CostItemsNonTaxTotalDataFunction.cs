/*
 * Configuration for the data function registered as CostItemsNonTaxTotal. It keeps a cost unit
 * name in its properties and passes that name as its only query parameter.
 */
using System;
using alnevan.galnelio.parameter;
using alnevan.galnelio.property;


namespace alnevan.galnelio.hub.query.datafunction
{
    public class CostItemsNonTaxTotalDataFunction : DataFunction<CostItemsNonTaxTotalDataFunction>
    {
        private ParameterCollection _parameters;

        public string CostUnitName() { return Properties.String(Names.CostUnitName); }
        public CostItemsNonTaxTotalDataFunction CostUnitName(string costUnitName) { Properties.String(Names.CostUnitName, costUnitName); return this; }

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
        /// Registers under CostItemsNonTaxTotal, the name that DataFunctionCollection switches on.
        /// </summary>
        public CostItemsNonTaxTotalDataFunction() : base(Names.CostItemsNonTaxTotal)
        {
        }

        public CostItemsNonTaxTotalDataFunction(PropertyCollection properties) : base(properties)
        {
        }


        private static class Names
        {
            public const string CostItemsNonTaxTotal = "CostItemsNonTaxTotal";
            public const string CostUnitName = "CostUnitName";
        }
    }
}
