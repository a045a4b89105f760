/*
 * Property-backed list of DataStoreTableColumn items, each made from its entry by
 * DataStoreTableColumn.Create, which gives null for names other than "Add".
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.app.supplement
{
    public class DataStoreTableColumnCollection : PropertiedCollection<DataStoreTableColumn> {
        public DataStoreTableColumnCollection(string collectionName) : base(collectionName, DataStoreTableColumn.Create) {
        }

        public DataStoreTableColumnCollection(PropertyCollection properties) : base(properties, DataStoreTableColumn.Create) {
        }
    }
}
