/*
 * Collection of data sources whose items are built through DataSourceBase.Create, so each stored
 * entry becomes the subclass its PropertyName names.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.datasource
{
    public class DataSourceCollection : PropertiedCollection<DataSourceBase>
    {
        public DataSourceCollection(string collectionName)
            : base(collectionName, DataSourceBase.Create)
        {
        }

        public DataSourceCollection(PropertyCollection properties)
            : base(properties, DataSourceBase.Create)
        {
        }
    }
}
