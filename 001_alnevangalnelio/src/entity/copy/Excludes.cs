/*
 * Typed list of Exclude items, built either under a new collection name or over an existing
 * property node.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.entity.copy
{
    public class Excludes : PropertiedCollection<Exclude>
    {
        public Excludes(string collectionName) : base(collectionName)
        {
        }

        public Excludes(PropertyCollection properties) : base(properties)
        {
        }
    }
}
