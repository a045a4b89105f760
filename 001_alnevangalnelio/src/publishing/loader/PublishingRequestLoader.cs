/*
 * Converts a PublishingRequest to and from a PublishingRequest XML element. Three scalar values
 * are written as child values, and an optional ItemsToPublish element holds one
 * PublishItemConfiguration element per item, each handled by PublishItemConfigurationLoader.
 * PublishingController uses CreateXml to build the payload of its publish command.
 */
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.publishing.loader
{
    public class PublishingRequestLoader
    {
        public PublishingRequest CreateFromXml(XElement publishingRequestXml)
        {
            PublishingRequest publishingRequest = new PublishingRequest();
            // The scalars are read through the utility helpers GetLong, GetString and GetBool, so
            // those helpers decide what a missing element yields.
            publishingRequest.PartitionId = publishingRequestXml.GetLong(PublishingXml.PartitionId);
            publishingRequest.PublishPartitionName = publishingRequestXml.GetString(PublishingXml.PublishPartitionName);
            publishingRequest.PublishAllItems = publishingRequestXml.GetBool(PublishingXml.PublishAllItems);

            // Items are read only from direct PublishItemConfiguration children of ItemsToPublish.
            // Without that element the list stays as the PublishingRequest constructor left it,
            // empty.
            XElement itemsToPublishXml = publishingRequestXml.Element(PublishingXml.ItemsToPublish);
            if (itemsToPublishXml != null)
            {
                PublishItemConfigurationLoader publishItemConfigLoader = new PublishItemConfigurationLoader();
                foreach (XElement publishItemConfigXml in itemsToPublishXml.Elements(PublishingXml.PublishItemConfiguration))
                {
                    publishingRequest.ItemsToPublish.Add(publishItemConfigLoader.CreateFromXml(publishItemConfigXml));
                }
            }

            return publishingRequest;
        }

        public XElement CreateXml(PublishingRequest publishingRequest)
        {
            XElement publishingRequestXml = new XElement(PublishingXml.PublishingRequest);

            publishingRequestXml.SetValue(PublishingXml.PartitionId, publishingRequest.PartitionId);
            publishingRequestXml.SetValue(PublishingXml.PublishPartitionName, publishingRequest.PublishPartitionName);
            publishingRequestXml.SetValue(PublishingXml.PublishAllItems, publishingRequest.PublishAllItems);
            // The item wrapper is written only when there is at least one item. A request with
            // PublishAllItems true and no items therefore has no ItemsToPublish child.
            if (publishingRequest.ItemsToPublish != null && publishingRequest.ItemsToPublish.Any())
            {
                XElement itemsToPublishXml = new XElement(PublishingXml.ItemsToPublish);
                PublishItemConfigurationLoader publishItemConfigLoader = new PublishItemConfigurationLoader();
                foreach (PublishItemConfiguration publishItemConfig in publishingRequest.ItemsToPublish)
                {
                    itemsToPublishXml.Add(publishItemConfigLoader.CreateXml(publishItemConfig));
                }

                publishingRequestXml.Add(itemsToPublishXml);
            }

            return publishingRequestXml;
        }

    }
}
