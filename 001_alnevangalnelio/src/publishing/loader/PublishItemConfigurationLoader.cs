/*
 * Maps a PublishItemConfiguration to and from XML as a Label value plus an optional DataSources
 * element that holds one DataSource element per source, each converted by DataSourceLoader. Both
 * the configuration loader and the request loader use it for each item.
 */
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.data.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.publishing.loader
{
    public class PublishItemConfigurationLoader
    {
        public PublishItemConfiguration CreateFromXml(XElement publishItemConfigXml)
        {
            PublishItemConfiguration publishItemConfig = new PublishItemConfiguration();

            publishItemConfig.Label = publishItemConfigXml.GetString(PublishingXml.Label);

            XElement dataSourcesXml = publishItemConfigXml.Element(PublishingXml.DataSources);
            if (dataSourcesXml != null)
            {
                DataSourceLoader dataSourceLoader = new DataSourceLoader();
                // Only children named DataSource are read and any other children of DataSources
                // are skipped. An absent DataSources element leaves the list empty.
                foreach (XElement dataSourceXml in dataSourcesXml.Elements(PublishingXml.DataSource))
                {
                    publishItemConfig.DataSources.Add(dataSourceLoader.CreateFromXml(dataSourceXml));
                }
            }

            return publishItemConfig;
        }

        public XElement CreateXml(PublishItemConfiguration publishItemConfig)
        {
            XElement publishItemConfigXml = new XElement(PublishingXml.PublishItemConfiguration);

            publishItemConfigXml.SetValue(PublishingXml.Label, publishItemConfig.Label);

            // A null or empty list writes no DataSources element at all, and reading that XML back
            // gives an empty list, not null.
            if (publishItemConfig.DataSources != null && publishItemConfig.DataSources.Any())
            {
                XElement dataSourcesXml = new XElement(PublishingXml.DataSources);
                DataSourceLoader dataSourceLoader = new DataSourceLoader();
                foreach (var dataSource in publishItemConfig.DataSources)
                {
                    dataSourcesXml.Add(dataSourceLoader.CreateXml(dataSource));
                }

                publishItemConfigXml.Add(dataSourcesXml);
            }

            return publishItemConfigXml;
        }
    }
}
