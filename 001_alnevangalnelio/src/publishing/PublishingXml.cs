/*
 * Element names shared by the publishing loaders, so that the code reading a document and the code
 * writing it use the same spelling.
 */
namespace alnevan.galnelio.publishing
{
    public class PublishingXml
    {
        public static string PublishingConfiguration = "PublishingConfiguration";

        public static string PublishItemConfigurations = "PublishItemConfigurations";

        public static string PublishItemConfiguration = "PublishItemConfiguration";

        public static string Label = "Label";

        public static string DataSources = "DataSources";
        
        public static string DataSource = "DataSource";

        /// <summary>
        /// PublishingRequest is the root element that PublishingRequestLoader writes, and
        /// ItemsToPublish wraps its item list where a configuration uses PublishItemConfigurations.
        /// </summary>
        public static string PublishingRequest = "PublishingRequest";

        public static string ItemsToPublish = "ItemsToPublish";

        public static string PublishAllItems = "PublishAllItems";

        public static string PartitionId = "PartitionId";

        public static string PublishPartitionName = "PublishPartitionName";
    }
}
