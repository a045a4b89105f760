/*
 * Describes one node of a partition tree through names, identifiers, per-kind child counts and
 * display fields, linked down through Children and up through Parent. AppName, EntityDefName,
 * EntityId, PartitionId and Type are the fields PartitionController sends to identify an item in
 * the GetItem, GetItems and MoveItem commands. Every member is an auto-property with no checks, so
 * the lists stay null until assigned.
 */
using System;
using System.Collections.Generic;

using alnevan.galnelio.accessLevel;

namespace alnevan.galnelio.partition
{
    public class PartitionItem
    {
        public string AppName { get; set; }
        public string ListName { get; set; }
        public string Name { get; set; }
        public List<PartitionItem> Children { get; set; }

        public string DataViewName { get; set; }
        public string DomainKey { get; set; }
        public long DomainPartitionId { get; set; }
        public Guid DomainShareId { get; set; }
        public string EntityDefName { get; set; }

        public List<PartitionItemEntityDef> EntityDefs { get; set; }

        public long EntityId { get; set; }
        public long DomainPartitionChildCount { get; set; }
        public long AppPartitionChildCount { get; set; }
        public long SubPartitionChildCount { get; set; }
        public string IconUri { get; set; }

        public bool IsItemContainer { get; set; }

        public string Label { get; set; }
        public string Number { get; set; }
        public PartitionItem Parent { get; set; }
        public long PartitionId { get; set; }
        public string Path { get; set; }
        public PartitionItemType Type { get; set; }
        public PartitionItemState State { get; set; }
        public bool IsProjectDirectoryFilteringEnforced { get; set; }
        public AccessLevelRole AccessLevel { get; set; }
    }
}
