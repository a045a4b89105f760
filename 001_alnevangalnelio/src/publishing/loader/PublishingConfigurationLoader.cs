/*
 * Reads and writes a PublishingConfiguration as a PublishingConfiguration element that wraps a
 * PublishItemConfigurations element, and hands each item to PublishItemConfigurationLoader.
 * Reading and writing have the same structure, with one difference: a null item list and an empty
 * one both write the same bare root element, and both read back as an empty list.
 */
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.publishing.loader
{
    public class PublishingConfigurationLoader
    {
        public PublishingConfiguration CreateFromXml(XElement publishingConfigXml)
        {
            PublishingConfiguration publishingConfig = new PublishingConfiguration();

            // The root's name is not checked. Only a direct PublishItemConfigurations child is
            // looked at, and within it only PublishItemConfiguration children.
            XElement publishItemConfigsXml = publishingConfigXml.Element(PublishingXml.PublishItemConfigurations);
            if (publishItemConfigsXml != null)
            {
                PublishItemConfigurationLoader publishItemConfigLoader = new PublishItemConfigurationLoader();
                foreach (XElement publishItemConfigXml in publishItemConfigsXml.Elements(PublishingXml.PublishItemConfiguration))
                {
                    publishingConfig.PublishItemConfigs.Add(publishItemConfigLoader.CreateFromXml(publishItemConfigXml));
                }
            }

            return publishingConfig;
        }

        public XElement CreateXml(PublishingConfiguration publishingConfig)
        {
            XElement publishingConfigXml = new XElement(PublishingXml.PublishingConfiguration);

            // Example: a configuration with two items writes PublishingConfiguration, containing
            // PublishItemConfigurations, containing two PublishItemConfiguration children in list
            // order.
            if (publishingConfig.PublishItemConfigs != null && publishingConfig.PublishItemConfigs.Any())
            {
                XElement publishItemConfigsXml = new XElement(PublishingXml.PublishItemConfigurations);
                PublishItemConfigurationLoader publishItemConfigLoader = new PublishItemConfigurationLoader();
                foreach (PublishItemConfiguration publishItemConfig in publishingConfig.PublishItemConfigs)
                {
                    publishItemConfigsXml.Add(publishItemConfigLoader.CreateXml(publishItemConfig));
                }

                publishingConfigXml.Add(publishItemConfigsXml);
            }
            

            return publishingConfigXml;
        }

    }
}
