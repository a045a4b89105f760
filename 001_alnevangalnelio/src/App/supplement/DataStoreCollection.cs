/*
 * Property-backed list of DataStore items, each built from its entry by DataStore.Create.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.app.supplement
{
    public class DataStoreCollection : PropertiedCollection<DataStore> {
        public DataStoreCollection(string collectionName) : base(collectionName, DataStore.Create) {
        }

        public DataStoreCollection(PropertyCollection properties) : base(properties, DataStore.Create) {
        }
    }
}
