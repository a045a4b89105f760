/*
 * Wraps a list of PartitionCopyItem entries, which the constructor starts as an empty list so
 * Items is not null.
 */
using System.Collections.Generic;

namespace alnevan.galnelio.kpi.domain.queue
{
    public class RecentPartitionCopies
    {
        public List<PartitionCopyItem> Items { get; set; }
        public RecentPartitionCopies()
        {
            Items = new List<PartitionCopyItem>();
        }
    }
}
