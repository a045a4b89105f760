/*
 * Extends the shared app resource loading for a sharing configuration with a key, a data source,
 * an exchange flag, filter columns and filters. Each direction runs the base part first and then
 * handles these pieces, delegating to EntityKeyLoader, DataSourceLoader, FilterColumnLoader and
 * PropertyCollection.
 */
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.appresource;
using alnevan.galnelio.data.loader;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.hub.definition;
using alnevan.galnelio.property;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.configuration.loader
{
    public class SharingConfigurationLoader : AppResourceLoaderBase<SharingConfiguration>
    {
        public SharingConfigurationLoader() : base("SharingConfiguration", "SharingConfigurations")
        {
        }

        protected override void createFromXml(XElement sharingConfigurationXml, SharingConfiguration sharingConfiguration)
        {
            // The base call fills the common app resource properties first.
            base.createFromXml(sharingConfigurationXml, sharingConfiguration);

            var entityKeyLoader = new EntityKeyLoader();

            if (sharingConfigurationXml.Element("Key") != null)
            {
                sharingConfiguration.Key = entityKeyLoader.CreateFromXml(sharingConfigurationXml.Element("Key"));
            }

            // The first DataSource at any depth is used; the writer puts DataSource right after
            // the base content and the Key.
            var dataSourceXml = sharingConfigurationXml.Descendants("DataSource").FirstOrDefault();

            if (dataSourceXml != null)
            {
                var dataSourceLoader = new DataSourceLoader();
                sharingConfiguration.DataSource = dataSourceLoader.CreateFromXml(dataSourceXml);
            }

            // ExchangeEnabled is read with GetBool and written with false as the default.
            sharingConfiguration.ExchangeEnabled = sharingConfigurationXml.GetBool("ExchangeEnabled");

            var fieldListXml = sharingConfigurationXml.Element("FilterColumns");

            if (fieldListXml != null)
            {
                var loader = new FilterColumnLoader();

                // The loaded columns are appended in order to the existing FilterColumns
                // collection rather than replacing it.
                var fieldList = loader.CreateListFromXml(fieldListXml).ToList();

                foreach (var field in fieldList)
                {
                    sharingConfiguration.FilterColumns.Add(field);
                }
            }

            var filtersXml = sharingConfigurationXml.Element("Filters");

            if (filtersXml != null)
            {
                // Filters are kept as a generic property collection parsed from the Filters
                // element and then wrapped in a SharingFilterCollection; Filters is only replaced
                // when that element exists.
                var collection = new PropertyCollection(filtersXml);
                sharingConfiguration.Filters = new SharingFilterCollection(collection);
            }
        }

        protected override void createXml(SharingConfiguration sharingConfiguration, XElement sharingConfigurationXml)
        {
            base.createXml(sharingConfiguration, sharingConfigurationXml);

            var entityKeyLoader = new EntityKeyLoader();
            sharingConfigurationXml.Add(entityKeyLoader.CreateXml(sharingConfiguration.Key));

            var dataSourceLoader = new DataSourceLoader();
            sharingConfigurationXml.Add(dataSourceLoader.CreateXml(sharingConfiguration.DataSource));

            sharingConfigurationXml.SetValue("ExchangeEnabled", sharingConfiguration.ExchangeEnabled, false);

            // FilterColumns is written only when there is at least one column.
            if (sharingConfiguration.FilterColumns.Any())
            {
                var filterColumnLoader = new FilterColumnLoader();
                sharingConfigurationXml.Add(filterColumnLoader.CreateListXml(sharingConfiguration.FilterColumns));
            }

            if (sharingConfiguration.Filters != null && sharingConfiguration.Filters.Any())
            {
                // The XML comes from the wrapped PropertyCollection, the same form the reader
                // parses.
                var filtersXml = sharingConfiguration.Filters.Properties.CreateXml();
                sharingConfigurationXml.Add(filtersXml);
            }
        }
    }
}
