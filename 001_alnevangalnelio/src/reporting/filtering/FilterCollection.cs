/*
 * Named list of Filter objects, built empty under a collection name or over an existing property
 * collection.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.reporting.filtering
{
    public class FilterCollection : PropertiedCollection<Filter>
    {
        public FilterCollection(string collectionName) : base(collectionName)
        {
        }

        public FilterCollection(PropertyCollection properties) : base(properties)
        {
        }
    }
}
