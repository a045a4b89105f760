/*
 * Configuration for the data function registered as CostItemsTotal. It holds a cost unit name in
 * its properties, and that name is its only query parameter.
 */
using System;
using alnevan.galnelio.parameter;
using alnevan.galnelio.property;
using alnevan.galnelio.hub.entity;

namespace alnevan.galnelio.hub.query.datafunction
{
    public class CostItemsTotalDataFunction : DataFunction<CostItemsTotalDataFunction>
    {
        private ParameterCollection _parameters;

        public string CostUnitName() { return Properties.String(Names.CostUnitName); }
        public CostItemsTotalDataFunction CostUnitName(string costUnitName) { Properties.String(Names.CostUnitName, costUnitName); return this; }

        /// <summary>
        /// A new collection is built on every call, so the result always carries the current
        /// CostUnitName.
        /// </summary>
        public override ParameterCollection Parameters()
        {
            // return a new parameter collection with the CostUnitName parameter
            return new ParameterCollection().Add(Names.CostUnitName, CostUnitName());
        }

        /// <summary>
        /// Registers under CostItemsTotal, the name that DataFunctionCollection maps back to this
        /// class.
        /// </summary>
        public CostItemsTotalDataFunction() : base(Names.CostItemsTotal)
        {
        }

        public CostItemsTotalDataFunction(PropertyCollection properties) : base(properties)
        {
        }


        private static class Names
        {
            public const string CostItemsTotal = "CostItemsTotal";
            public const string CostUnitName = "CostUnitName";
        }
    }
}
