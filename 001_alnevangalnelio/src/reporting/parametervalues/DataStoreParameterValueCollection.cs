/*
 * Collection of report parameter values; every constructor passes DataStoreParameterValue.Create,
 * so stored entries load as their typed classes, and the parameterless one uses the class name as
 * collection name.
 */
using alnevan.galnelio.property;


namespace alnevan.galnelio.reporting.parametervalues
{
    public class DataStoreParameterValueCollection : PropertiedCollection<DataStoreParameterValue>
    {
        public DataStoreParameterValueCollection() : this(nameof(DataStoreParameterValueCollection))
        {
        }

        public DataStoreParameterValueCollection(string collectionName) : base(collectionName, DataStoreParameterValue.Create)
        {
        }

        public DataStoreParameterValueCollection(PropertyCollection properties) : base(
            properties,
            DataStoreParameterValue.Create)
        {
        }
    }
}
