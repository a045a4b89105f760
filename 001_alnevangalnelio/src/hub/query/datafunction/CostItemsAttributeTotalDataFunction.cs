/*
 * Configuration for the data function registered as CostItemsAttributeTotal. It holds only a cost
 * unit name in its properties, and that name is its single query parameter.
 */
using System;
using alnevan.galnelio.parameter;
using alnevan.galnelio.property;
using alnevan.galnelio.hub.entity;

namespace alnevan.galnelio.hub.query.datafunction
{
    public class CostItemsAttributeTotalDataFunction : DataFunction<CostItemsAttributeTotalDataFunction>
    {
        private ParameterCollection _parameters;

        public string CostUnitName() { return Properties.String(Names.CostUnitName); }
        public CostItemsAttributeTotalDataFunction CostUnitName(string costUnitName) { Properties.String(Names.CostUnitName, costUnitName); return this; }

        /// <summary>
        /// A new collection is built on each call, so a CostUnitName set after an earlier call is
        /// still picked up.
        /// </summary>
        public override ParameterCollection Parameters()
        {
            // return a new parameter collection with the CostUnitName parameter
            return new ParameterCollection().Add(Names.CostUnitName, CostUnitName());
        }

        /// <summary>
        /// Registers under CostItemsAttributeTotal, the name that DataFunctionCollection maps back
        /// to this class.
        /// </summary>
        public CostItemsAttributeTotalDataFunction() : base(Names.CostItemsAttributeTotal)
        {
        }

        public CostItemsAttributeTotalDataFunction(PropertyCollection properties) : base(properties)
        {
        }


        private static class Names
        {
            public const string CostItemsAttributeTotal = "CostItemsAttributeTotal";
            public const string CostUnitName = "CostUnitName";
        }
    }
}
