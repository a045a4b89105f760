using alnevan.galnelio.property;

namespace alnevan.galnelio.datasource
{
    public class DataSourceFactory : IPropertiedFactory
    {
        /// <summary>
        /// Builds the kinds that DataSourceBase.Create builds; StaticDataSource returns null.
        /// </summary>
        public Propertied? Create(PropertyCollection properties) => DataSourceBase.Create(properties);
    }
}
