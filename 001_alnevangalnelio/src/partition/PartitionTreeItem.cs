/*
 * Holds one node of the partition tree as returned by the partition-tree commands. CacheEquivalent
 * decides whether two copies carry identical data, and a new item starts in the Live state.
 */
using System;
using alnevan.galnelio.data;
using alnevan.galnelio.entity.loader;

namespace alnevan.galnelio.partition
{
    public class PartitionTreeItem
    {
        public long ParentPartitionId { get; set; }
        public bool IsActive { get; set; }
        public bool IsArchived { get; set; }
        public bool IsPending { get; set; }
        public long Id { get; set; }
        public PartitionScope PartitionType { get; set; }
        public string ParentAppName { get; set; }
        public string UnqualifiedEntityDefName { get; set; }
        public string EntityDefName { get; set; }
        public DateTime CreatedDateTime { get; set; }
        public string AppName { get; set; }
        public string Name { get; set; }
        public string Number { get; set; }
        public Guid DomainShareId { get; set; }
        public long DeletedEntityId { get; set; }
        public PartitionItemState ItemState { get; set; }

        public PartitionTreeItem()
        {
            ItemState = PartitionItemState.Live;
        }

        /// <summary>
        /// True only when other is non-null and all sixteen properties match. Strings compare by
        /// value with ==, and DateTime == compares ticks only, so two times that differ just in
        /// Kind still count as equal. Reference identity is not required, so a freshly loaded copy
        /// can match a cached one.
        /// </summary>
        public bool CacheEquivalent(PartitionTreeItem other)
        {
            return
                other != null &&
                ParentPartitionId == other.ParentPartitionId &&
                IsActive == other.IsActive &&
                IsArchived == other.IsArchived &&
                IsPending == other.IsPending &&
                Id == other.Id &&
                PartitionType == other.PartitionType &&
                ParentAppName == other.ParentAppName &&
                UnqualifiedEntityDefName == other.UnqualifiedEntityDefName &&
                EntityDefName == other.EntityDefName &&
                CreatedDateTime == other.CreatedDateTime &&
                AppName == other.AppName &&
                Name == other.Name &&
                Number == other.Number &&
                DomainShareId == other.DomainShareId &&
                DeletedEntityId == other.DeletedEntityId &&
                ItemState == other.ItemState;
        }
    }
}
