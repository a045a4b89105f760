/*
 * Describes one publish call: a partition id, a publish partition name, a flag for publishing
 * everything, and an explicit item list that starts empty rather than null.
 */
using System.Collections.Generic;

namespace alnevan.galnelio.publishing
{
    public class PublishingRequest
    {
        public long PartitionId { get; set; }

        public List<PublishItemConfiguration> ItemsToPublish { get; set; }

        public bool PublishAllItems { get; set; }

        public string PublishPartitionName { get; set; }

        public PublishingRequest()
        {
            ItemsToPublish = new List<PublishItemConfiguration>();
        }
    }
}
