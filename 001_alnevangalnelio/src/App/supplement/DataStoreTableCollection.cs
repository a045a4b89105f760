/*
 * Property-backed list of DataStoreTable items; DataStoreTable.Create turns each entry into a
 * table or returns null for it.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.app.supplement
{
    public class DataStoreTableCollection : PropertiedCollection<DataStoreTable> {
        public DataStoreTableCollection(string collectionName) : base(collectionName, DataStoreTable.Create) {
        }

        public DataStoreTableCollection(PropertyCollection properties) : base(properties, DataStoreTable.Create) {
        }
    }
}
