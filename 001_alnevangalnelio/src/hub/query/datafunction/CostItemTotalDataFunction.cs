using System;
using alnevan.galnelio.parameter;
using alnevan.galnelio.property;
using alnevan.galnelio.hub.entity;

namespace alnevan.galnelio.hub.query.datafunction
{
    /// <summary>
    /// Totals a single cost item in a cost unit, narrowed by filters.
    /// </summary>
    public class CostItemTotalDataFunction : DataFunction<CostItemTotalDataFunction>
    {
        private ParameterCollection _parameters;

        public string CostUnitName() { return Properties.String(Names.CostUnitName); }
        public CostItemTotalDataFunction CostUnitName(string costUnitName) { Properties.String(Names.CostUnitName, costUnitName); return this; }

        // the filter property is expressed as a filter-property string and translated into a filter in the constructor
        // when the properties are set.  If a filter is set with the Filter method, then a filter-property string is generated
        // using the filter strings set in the filter premitives.
        private FilterCollection _filters = new FilterCollection();

        /// <summary>
        /// Filters add up; each call appends a filter, and they are kept only in memory until the
        /// properties are reloaded.
        /// </summary>
        public CostItemTotalDataFunction Filter(string leftOperand, RelationalOperator relationalOperator, string rightOperand)
        {
            _filters.Add(leftOperand, relationalOperator, rightOperand);
            return this;
        }

        public CostItemTotalDataFunction Filter(Filter filter)
        {
            // A null filter is ignored.
            if (filter != null)
            {
                _filters.Add(filter);
            }
            return this;
        }

        /// <summary>
        /// Built fresh on each call, so current filters and the current name are always passed.
        /// </summary>
        public override ParameterCollection Parameters()
        {
            // return a new parameter collection with the CostUnitName parameter
            return new ParameterCollection().Add(Names.CostUnitName, CostUnitName())
                                            .Add(Names.CostUnitFilter, _filters);
        }

        public CostItemTotalDataFunction() : base(Names.CostItemTotal)
        {
        }

        public CostItemTotalDataFunction(PropertyCollection properties) : base(properties)
        {
        }

        /// <summary>
        /// Clearing first keeps a reload from duplicating filters already in the list.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            _filters.Clear();
            
            // Each stored string becomes one Filter; no stored strings leaves the list empty.
            var filterPropertiesStrings = Properties.Strings(Names.CostUnitFilterStrings);

            if (filterPropertiesStrings != null)
            {
                foreach (var filterPropertiesString in filterPropertiesStrings)
                {
                    _filters.Add(new Filter(filterPropertiesString));
                }
            }
        }

        /// <summary>
        /// Only property sets that belong directly to this function's Properties are applied to it.
        /// </summary>
        protected override void onPropertySet(PropertySet propertySet)
        {
            // There should be no other properties of Filters
            if (propertySet.PropertySetCollection() == Properties) propertySet.ApplyTo(this);

            base.onPropertySet(propertySet);
        }


        private static class Names
        {
            public const string CostItemTotal = "CostItemTotal";
            public const string CostUnitName = "CostUnitName";
            public const string CostUnitFilter = "CostUnitFilter";
            public const string CostUnitFilterStrings = "CostUnitFilterStrings";
            public const string FilterPropertyStrings = "FilterPropertyStrings";
        }
    }
}
