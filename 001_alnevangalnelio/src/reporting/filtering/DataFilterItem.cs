/*
 * Leaf of a filter tree that pairs a data Path with at most one FilterValue. The value lives in a
 * one-element collection under "FilterValue" so it is stored with the item's properties, and
 * onPropertiesSet rebuilds it as its concrete value class.
 */
using System;
using System.Linq;
using alnevan.galnelio.collection;
using alnevan.galnelio.property;

namespace alnevan.galnelio.reporting.filtering
{
    public sealed class DataFilterItem : FilterItem
    {
        private PropertiedCollection<FilterValue> _filterValue;

        public DataFilterItem() : base(nameof(DataFilterItem))
        {
        }

        public DataFilterItem(PropertyCollection properties) : base(properties)
        {
        }

        public string Path() => Properties.String("Path");

        public DataFilterItem Path(string path)
        {
            Properties.String("Path", path);

            return this;
        }

        /// <summary>
        /// Returns the first value in the FilterValue collection
        /// </summary>
        public FilterValue FilterValue() => _filterValue?.FirstOrDefault();

        /// <summary>
        /// Clears any current value first, so passing null leaves the item with no value; a
        /// non-null value becomes the only entry.
        /// </summary>
        public DataFilterItem FilterValue(FilterValue filterValue)
        {
            _filterValue?.Clear();

            if (filterValue != null)
            {
                if (_filterValue == null)
                {
                    _filterValue = new PropertiedCollection<FilterValue>(Properties.New("FilterValue"));
                }

                _filterValue.Add(filterValue);
            }

            return this;
        }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            var prop = Properties.Properties("FilterValue");

            if (prop != null)
            {
                // Inside this class FilterValue names the method, so the type's Create factory
                // must be fully qualified.
                _filterValue = new PropertiedCollection<FilterValue>(prop, alnevan.galnelio.reporting.filtering.FilterValue.Create);
            }
        }
    }
}
