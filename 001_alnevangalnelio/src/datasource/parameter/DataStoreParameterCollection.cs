/*
 * Collection of data store parameters; the constructor over stored properties builds each item
 * through DataStoreParameter.Create.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.datasource.parameter
{
    public class DataStoreParameterCollection : PropertiedCollection<DataStoreParameter>
    {
        public DataStoreParameterCollection(string collectionName)
            : base(collectionName)
        {
        }

        public DataStoreParameterCollection(PropertyCollection properties)
            : base(properties, DataStoreParameter.Create)
        {
        }
    }
}
