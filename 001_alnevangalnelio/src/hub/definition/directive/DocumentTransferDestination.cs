/*
 * Wraps the destination of a document transfer, rooted under the name Destination and holding only
 * a partition id string. DocumentTransferDirective stores its properties under its own Destination
 * key and rebuilds it from there.
 */
using System.ComponentModel;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.directive
{
    [Bindable(true)]
    public class DocumentTransferDestination : Propertied
    {
        [Bindable(true)]
        public string PartitionId()
        {
            return Properties.String(Names.PartitionId);
        }

        public DocumentTransferDestination PartitionId(string partitionId)
        {
            Properties.String(Names.PartitionId, partitionId);
            return this;
        }

        public DocumentTransferDestination()
            : base(Names.Destination)
        {
        }

        /// <summary>
        /// Wraps an existing collection, as DocumentTransferDirective does when it restores the
        /// destination.
        /// </summary>
        public DocumentTransferDestination(PropertyCollection properties)
            : base(properties) { }

        static class Names
        {
            public const string Destination = "Destination";
            public const string PartitionId = "PartitionId";
        }
    }
}
