/*
 * Typed list of Include items, built either under a new collection name or over an existing
 * property node.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.entity.copy
{
    public class Includes : PropertiedCollection<Include>
    {
        public Includes(string collectionName) : base(collectionName)
        {
        }

        public Includes(PropertyCollection properties) : base(properties)
        {
        }
    }
}
