/*
 * Base of the filter tree: each item is itself a collection of child FilterItems, and stored
 * children are rebuilt through Create.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.reporting.filtering
{
    public abstract class FilterItem : PropertiedCollection<FilterItem>
    {
        protected FilterItem(string name) : base(name, Create)
        {
        }

        protected FilterItem(PropertyCollection properties) : base(properties, Create)
        {
        }

        /// <summary>
        /// Only GroupFilterItem and DataFilterItem names are recognised; any other name, Filter
        /// included, yields null.
        /// </summary>
        public static FilterItem Create(PropertyCollection properties)
        {
            switch (properties.PropertyName)
            {
                case nameof(GroupFilterItem):
                    return new GroupFilterItem(properties);

                case nameof(DataFilterItem):
                    return new DataFilterItem(properties);
            }

            return null;
        }
    }
}
