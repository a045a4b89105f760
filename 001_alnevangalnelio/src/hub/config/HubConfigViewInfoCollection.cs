/*
 * Named collection of HubConfigViewInfo records; createHubConfigViewInfo turns each loaded
 * property set into a record.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.config
{
    public class HubConfigViewInfoCollection : PropertiedCollection<HubConfigViewInfo>
    {
        /// <summary>
        /// createHubConfigViewInfo is the factory that the base collection uses to build each entry
        /// from its properties.
        /// </summary>
        public HubConfigViewInfoCollection(string collectionName) : base(collectionName, createHubConfigViewInfo)
        {
        }

        public HubConfigViewInfoCollection(PropertyCollection properties) : base(properties, createHubConfigViewInfo)
        {
        }

        private static HubConfigViewInfo createHubConfigViewInfo(PropertyCollection properties)
        {
            return new HubConfigViewInfo(properties);
        }
    }
}
