/*
 * Describes a lineage by nullable id and parent id, partition, work breakdown item and activity
 * code, holding AllocationReference entries in a list that reads as empty when unset.
 */
using System.Collections.Generic;
using System.Linq;

namespace alnevan.galnelio.kpi.domain.allocations
{
    public class AllocationLineageReference
    {
        private List<AllocationReference> _allocations;

        public long? Id { get; set; }

        public long? ParentId { get; set; }

        public long PartitionId { get; set; }

        public long? WorkBreakdownItemId { get; set; }

        public string Description { get; set; }

        public string ActivityCode { get; set; }

        public bool IsSummary { get; set; }

        public IEnumerable<AllocationReference> Allocations
        {
            get => _allocations ?? Enumerable.Empty<AllocationReference>();
            set => _allocations = value?.ToList();
        }

        public void AddAllocation(AllocationReference allocation)
        {
            // Creates the list on first use, so AddAllocation also works after the Allocations
            // setter received null.
            _allocations = _allocations ?? new List<AllocationReference>();
            _allocations.Add(allocation);
        }
    }
}
