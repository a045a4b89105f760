using alnevan.galnelio.property;

namespace alnevan.galnelio.datasource
{
    public class DataSourceFactory : IPropertiedFactory
    {
        /// <summary>
        /// The same kinds as DataSourceBase.Create are recognised here; StaticDataSource returns
        /// null from this factory.
        /// </summary>
        public Propertied? Create(PropertyCollection properties) => properties.PropertyName switch
        {
            "LegacyDataSource" => new LegacyDataSource(properties),
            "QueryDataSource" => new QueryDataSource(properties),
            "DataStoreDataSource" => new DataStoreDataSource(properties),
            "DataSourceReference" => new DataSourceReference(properties),
            _ => null,
        };
    }
}
