/*
 * Data source kind "Legacy" that carries a DataSource object held as XML in its property
 * collection, alongside Label and Name set through fluent setters.
 */
using alnevan.galnelio.data;
using alnevan.galnelio.data.loader;
using alnevan.galnelio.property;
using System.ComponentModel;

namespace alnevan.galnelio.datasource
{
    [Bindable(true)]
    public class LegacyDataSource : DataSourceBase
    {
        private static readonly DataSourceLoader _dataSourceLoader = new();

        /// <summary>
        /// Property names for this kind: the PropertyName given to new instances and the key the
        /// getter reads.
        /// </summary>
        public static class Names
        {
            public const string LegacyDataSource = "LegacyDataSource";
            public const string DataSource = "DataSource";
        }

        public LegacyDataSource()
            : base(Names.LegacyDataSource)
        {
        }

        public override string type => "Legacy";

        public LegacyDataSource Label(string? label)
        {
            Properties.String("Label", label);
            return this;
        }

        public LegacyDataSource Name(string? name)
        {
            Properties.String("Name", name);
            return this;
        }

        /// <summary>
        /// Reads the XML stored under Names.DataSource and turns it into a DataSource.
        /// </summary>
        [Bindable(true)]
        public DataSource? DataSource() => Properties.Xml<DataSource>(LegacyDataSource.Names.DataSource);

        public LegacyDataSource DataSource(DataSource dataSource)
        {
            Properties.Xml("LegacyDataSource.DataSourceXml", dataSource);
            return this;
        }

        public LegacyDataSource(PropertyCollection properties)
            : base(properties)
        {
        }
    }
}
