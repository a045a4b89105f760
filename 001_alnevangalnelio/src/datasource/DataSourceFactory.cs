using alnevan.galnelio.property;

namespace alnevan.galnelio.datasource
{
    public class DataSourceFactory : IPropertiedFactory
    {
        /// <summary>
        /// Only three kinds are recognised here; DataSourceReference and StaticDataSource return
        /// null from this factory.
        /// </summary>
        public Propertied? Create(PropertyCollection properties) => properties.PropertyName switch
        {
            "LegacyDataSource" => new LegacyDataSource(properties),
            "QueryDataSource" => new QueryDataSource(properties),
            "DataStoreDataSource" => new DataStoreDataSource(properties),
            _ => null,
        };
    }
}
