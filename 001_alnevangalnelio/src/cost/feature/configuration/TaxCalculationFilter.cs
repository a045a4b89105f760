/*
 * Defines a named tax calculation filter whose condition is kept in a ConditionCollection under
 * the key "Condition", plus a collection type for lists of these filters. The condition list is
 * created on the first setter call, or rebuilt in onPropertiesSet from the stored "Condition"
 * entry. Reading returns only the first condition in that list.
 */
using System;
using System.ComponentModel;
using System.Linq;
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.property;

namespace alnevan.galnelio.cost.feature.configuration
{
    [Bindable(true)]
    public class TaxCalculationFilter : Propertied
    {
        public static class Names
        {
            public const string Filter = "Filter";
        }

        public TaxCalculationFilter() : base(Names.Filter)
        {

        }

        public TaxCalculationFilter(PropertyCollection properties) : base(properties)
        {
        }

        [Bindable(true)]
        public string Name()
        {
            return Properties.String("Name");
        }

        public TaxCalculationFilter Name(string name)
        {
            Properties.String("Name", name);
            return this;
        }

        /// <summary>
        /// Returns the first stored condition, or null when no collection exists or it is empty.
        /// Conditions added later are appended after the first, so they do not change what this
        /// returns.
        /// </summary>
        [Bindable(true)]
        public Condition Condition()
        {
            return _filterConditions?.FirstOrDefault();
        }

        /// <summary>
        /// Creates the collection even when passed null, but adds only non-null conditions. So on a
        /// new filter, Condition(null) still leaves Condition() returning null.
        /// </summary>
        public TaxCalculationFilter Condition(Condition condition)
        {
            if (null == _filterConditions)
            {
                _filterConditions = new ConditionCollection(Properties.New("Condition"));
            }

            if (null != condition)
            {
                _filterConditions.Add(condition);
            }

            return this;
        }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            var conditions = Properties.Properties("Condition");
            if (null != conditions)
            {
                _filterConditions = new ConditionCollection(conditions);
            }
        }

        /// <summary>
        /// This is the item factory given to both TaxCalculationFilterCollection constructors.
        /// </summary>
        public static TaxCalculationFilter Create(PropertyCollection properties)
        {
            return new TaxCalculationFilter(properties);
        }

        private ConditionCollection _filterConditions;
    }

    public class TaxCalculationFilterCollection : PropertiedCollection<TaxCalculationFilter>
    {
        public TaxCalculationFilterCollection(string collectionName) : base(collectionName, TaxCalculationFilter.Create)
        {
            
        }

        public TaxCalculationFilterCollection(PropertyCollection properties)
            : base(properties, TaxCalculationFilter.Create)
        {
            
        }
    }
}
