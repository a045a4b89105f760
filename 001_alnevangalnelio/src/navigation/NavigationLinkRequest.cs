/*
 * Holds the fields sent with a GetNavigationLink command: a domain key, entity and partition ids,
 * link text, hub names and extra parameters. NavigationLinkRequestLoader maps each property to an
 * XML element of the same name.
 */
using alnevan.galnelio.parameter;

namespace alnevan.galnelio.navigation
{
    public class NavigationLinkRequest
    {
        public string DomainKey { get; set; }
        public long EntityId { get; set; }
        public long PartitionId { get; set; }
        public string Link { get; set; }
        public string HubDefName { get; set; }
        public string HubDefStartName { get; set; }
        public ParameterCollection Parameters { get; set; }
        
        public NavigationLinkRequest()
        {
        }

        /// <summary>
        /// Parameters gets a new ParameterCollection built from the source's collection, rather
        /// than being assigned directly.
        /// </summary>
        public NavigationLinkRequest(NavigationLinkRequest navigationLinkRequest)
        {
            DomainKey = navigationLinkRequest.DomainKey;
            EntityId = navigationLinkRequest.EntityId;
            PartitionId = navigationLinkRequest.PartitionId;
            Link = navigationLinkRequest.Link;
            HubDefName = navigationLinkRequest.HubDefName;
            HubDefStartName = navigationLinkRequest.HubDefStartName;
            Parameters = new ParameterCollection(navigationLinkRequest.Parameters);
        }
    }
}
