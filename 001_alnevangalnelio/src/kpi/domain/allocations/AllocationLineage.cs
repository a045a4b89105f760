/*
 * Holds a lineage's allocations and its child lineages, forming a tree through Children, along
 * with the linked entity, partition and description. Both collections sit in private lists that
 * read as empty when unset, and each setter copies the given sequence into a new list.
 */
using System.Collections.Generic;
using System.Linq;

namespace alnevan.galnelio.kpi.domain.allocations
{
    public class AllocationLineage
    {
        private List<Allocation> _allocations;

        private List<AllocationLineage> _children;

        public long Id { get; set; }

        public long? ParentId { get; set; }

        public long OwnerEntityId { get; set; }

        public long LinkedPartitionEntityId { get; set; }

        public long LinkedEntityId { get; set; }

        public string LinkedEntityDefName { get; set; }

        public string Description { get; set; }

        public bool IsSummary { get; set; }

        public long? ScheduleItemEntityId { get; set; }

        public IEnumerable<Allocation> Allocations
        {
            get => _allocations ?? Enumerable.Empty<Allocation>();
            set => _allocations = value?.ToList();
        }

        public IEnumerable<AllocationLineage> Children
        {
            get => _children ?? Enumerable.Empty<AllocationLineage>();
            set => _children = value?.ToList();
        }

        public void Add(AllocationLineage allocationLineage)
        {
            if (_children == null)
            {
                _children = new List<AllocationLineage>();
            }

            // Contains uses Equals, which this class does not override, so only the very same
            // instance is skipped; a separate object with equal fields is still added.
            if (!_children.Contains(allocationLineage))
            {
                _children.Add(allocationLineage);
            }
        }
    }
}
