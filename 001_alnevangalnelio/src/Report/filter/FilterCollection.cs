/*
 * A filter collection that turns each stored item into a TextFilter, LookupFilter or DateFilter
 * through Filter.Create, chosen by the item's property name.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.report.filter
{
    public class FilterCollection : alnevan.galnelio.property.PropertiedCollection<Filter>
    {
        public FilterCollection(string name)
            : base(name, Filter.Create)
        { }

        public FilterCollection(PropertyCollection properties)
            : base(properties, Filter.Create)
        { }
    }
}
