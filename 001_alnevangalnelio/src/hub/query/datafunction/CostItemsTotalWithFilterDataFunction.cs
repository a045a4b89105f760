/*
 * Configuration for the data function registered as CostItemsTotalWithFilter. It stores a cost
 * unit name and an attribute type in its properties and passes both as query parameters, with the
 * type sent as its name text.
 */
using System;
using alnevan.galnelio.parameter;
using alnevan.galnelio.property;
using alnevan.galnelio.hub.entity;

namespace alnevan.galnelio.hub.query.datafunction
{
    public class CostItemsTotalWithFilterDataFunction : DataFunction<CostItemsTotalWithFilterDataFunction>
    {
        private ParameterCollection _parameters;

        public string CostUnitName() {return Properties.String(Names.CostUnitName);}
        public CostItemsTotalWithFilterDataFunction CostUnitName(string costUnitName) { Properties.String(Names.CostUnitName, costUnitName); return this; }

        /// <summary>
        /// This method hides the virtual DataFunction.AttributeType rather than overriding it. A
        /// caller holding a DataFunction reference gets the base result, Decimal, while a caller
        /// holding this type reads the stored value.
        /// </summary>
        public AttributeType AttributeType() { return Properties.Enum<AttributeType>(Names.AttributeType); }
        public CostItemsTotalWithFilterDataFunction AttributeType(AttributeType attributeType) { Properties.Enum<AttributeType>(Names.AttributeType, attributeType); return this; }

        public override ParameterCollection Parameters()
        {
            // Built once, on the first call, from the values at that moment; later calls return
            // the same collection even if either setting changes.
            if (_parameters == null)
            {
                _parameters = new ParameterCollection();
                _parameters.Add(new Parameter(Names.CostUnitName, CostUnitName()));
                // The enum is passed as its name text through ToString; for example, Integer
                // becomes "Integer".
                _parameters.Add(new Parameter(Names.AttributeType, AttributeType().ToString()));
            }
            return _parameters;
        }

        public CostItemsTotalWithFilterDataFunction() : base(Names.CostItemsTotalWithFilter)
        {
        }

        public CostItemsTotalWithFilterDataFunction(PropertyCollection properties) : base(properties)
        {
        }


        private static class Names
        {
            public const string CostItemsTotalWithFilter = "CostItemsTotalWithFilter";
            public const string CostUnitName = "CostUnitName";
            public const string AttributeType = "AttributeType";
        }
    }
}
