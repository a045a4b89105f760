/*
 * Converts a DataTagConfiguration to and from a DataTagConfiguration element holding a key, the
 * app and list names, and an optional DataTags list. Each individual tag is delegated to
 * DataTagLoader in both directions.
 */
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.ui.loader;
using alnevan.galnelio.utility;
using System.Linq;
using System.Xml.Linq;

namespace alnevan.galnelio.configuration.loader
{
    public class DataTagConfigurationLoader
    {
        public DataTagConfiguration CreateFromXml(XElement dataTagConfigurationXml)
        {
            DataTagConfiguration dataTagConfig = new DataTagConfiguration();
            // The key is read only when a Key child exists. Otherwise Key keeps whatever value the
            // DataTagConfiguration constructor gave it.
            EntityKeyLoader entityKeyLoader = new EntityKeyLoader();

            if (dataTagConfigurationXml.Element("Key") != null)
            {
                dataTagConfig.Key = entityKeyLoader.CreateFromXml(dataTagConfigurationXml.Element("Key"));
            }

            dataTagConfig.AppName = dataTagConfigurationXml.GetString("AppName");
            dataTagConfig.ListName = dataTagConfigurationXml.GetString("ListName");

            XElement dataTagsXml = dataTagConfigurationXml.Element("DataTags");
            if (dataTagsXml != null)
            {
                DataTagLoader dataTagLoader = new DataTagLoader();
                // ToList materializes the parsed tags before they are appended. AddRange requires
                // DataTags to be already initialized on the new object.
                var dataTags = dataTagLoader.CreateListFromXml(dataTagsXml).ToList();
                dataTagConfig.DataTags.AddRange(dataTags);
            }

            return dataTagConfig;
        }

        public XElement CreateXml(DataTagConfiguration dataTagConfiguration)
        {
            XElement dataTagConfigurationXml = new XElement("DataTagConfiguration");

            EntityKeyLoader entityKeyLoader = new EntityKeyLoader();
            // The key is serialized without a null check, so Key must be set before writing.
            dataTagConfigurationXml.Add(entityKeyLoader.CreateXml(dataTagConfiguration.Key));

            dataTagConfigurationXml.SetValue("AppName", dataTagConfiguration.AppName);
            dataTagConfigurationXml.SetValue("ListName", dataTagConfiguration.ListName);

            var dataTags = dataTagConfiguration.DataTags;
            // When the list is empty, the DataTags wrapper is left out entirely. The reader treats
            // a missing wrapper as "no tags", so an empty list still round-trips as empty.
            if (dataTags.Any())
            {
                var dataTagsXml = new XElement("DataTags");
                var loader = new DataTagLoader();
                foreach (var dataTag in dataTags)
                {
                    var dataTagXml = loader.CreateXml(dataTag);

                    dataTagsXml.Add(dataTagXml);
                }
                dataTagConfigurationXml.Add(dataTagsXml);
            }

            return dataTagConfigurationXml;
        }
    }
}
