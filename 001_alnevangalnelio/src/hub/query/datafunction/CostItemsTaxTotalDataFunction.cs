/*
 * Configuration for the data function registered as CostItemsTaxTotal. It keeps a cost unit name
 * in its properties and passes that name as its only query parameter.
 */
using System;
using alnevan.galnelio.parameter;
using alnevan.galnelio.property;


namespace alnevan.galnelio.hub.query.datafunction
{
    public class CostItemsTaxTotalDataFunction : DataFunction<CostItemsTaxTotalDataFunction>
    {
        private ParameterCollection _parameters;

        public string CostUnitName() { return Properties.String(Names.CostUnitName); }
        public CostItemsTaxTotalDataFunction CostUnitName(string costUnitName) { Properties.String(Names.CostUnitName, costUnitName); return this; }

        public override ParameterCollection Parameters()
        {
            // Built once, on the first call, from the CostUnitName value at that moment; every
            // later call returns the same instance.
            if (_parameters == null)
            {
                _parameters = new ParameterCollection();
                _parameters.Add(new Parameter(Names.CostUnitName, CostUnitName()));
            }
            return _parameters;
        }

        /// <summary>
        /// Registers under CostItemsTaxTotal, the name that DataFunctionCollection switches on.
        /// </summary>
        public CostItemsTaxTotalDataFunction() : base(Names.CostItemsTaxTotal)
        {
        }

        public CostItemsTaxTotalDataFunction(PropertyCollection properties) : base(properties)
        {
        }


        private static class Names
        {
            public const string CostItemsTaxTotal = "CostItemsTaxTotal";
            public const string CostUnitName = "CostUnitName";
        }
    }
}
