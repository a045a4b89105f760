/*
 * Holds a filter's data sources and rebuilds each stored item with FilterDataSource.Create. The
 * parameterless constructor names the collection DataSources, the same name Filter reads and
 * creates.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.report.filter
{
    public class FilterDataSourceCollection : alnevan.galnelio.property.PropertiedCollection<FilterDataSource>
    {
        public FilterDataSourceCollection()
            : base(Names.DataSources, FilterDataSource.Create)
        { }

        public FilterDataSourceCollection(PropertyCollection properties)
            : base(properties, FilterDataSource.Create)
        { }

        private static class Names
        {
            public const string DataSources = "DataSources";
        }
    }
}
