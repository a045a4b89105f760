/*
 * A collection of Sort items that uses Sort.createSort to wrap each stored property collection.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.query.sort
{
    public class SortCollection : PropertiedCollection<Sort>
    {
        public SortCollection(string collectionName) : base(collectionName, Sort.createSort)
        {
        }

        public SortCollection(PropertyCollection properties) : base(properties, Sort.createSort)
        {
        }
    }
}
