namespace alnevan.galnelio.entity
{
    /// <summary>
    /// Holds the names of Allocation attributes.
    /// </summary>
    public static class AllocationAttribute
    {
        /// <summary>
        /// Identifies the lineage id of financial allocation.
        /// </summary>
        public const string AllocationLineageId = "AllocationLineageId";

        /// <summary>
        /// Identifies the allocation ID.
        /// </summary>
        public const string AllocationId = "AllocationId";

        /// <summary>
        /// Identifies the allocation item ID.
        /// </summary>
        public const string AllocationItemId = "AllocationItemId";

        /// <summary>
        /// Identifies the owner entity ID (i.e. capital plan entity or cash flow entity).
        /// </summary>
        public const string OwnerEntityId = "OwnerEntityId";

        /// <summary>
        /// Identifies the cashflow item ID within the cashflow entity.  Currently used for reporting
        /// purposes only- cndn't use cashflow item id to identify cashflow item, since during revision
        /// a new cashflow item id gets generated.
        /// </summary>
        public const string CashflowItemId = "CashflowItemId";

        /// <summary>
        /// Identifies the project ID.
        /// </summary>
        public const string ProjectId = "ProjectId";

        /// <summary>
        /// Identifies the parent ID.
        /// </summary>
        public const string ParentId = "ParentId";

        /// <summary>
        /// Identifies the item type (i.e. ODC, labor, etc...).
        /// </summary>
        public const string ItemType = "ItemType";

        /// <summary>
        /// Identifies the item partition.
        /// </summary>
        public const string ItemPartition = "ItemPartition";

        /// <summary>
        /// Identifies the item activity code.
        /// </summary>
        public const string ItemActivityCode = "ItemActivityCode";

        /// <summary>
        /// Identifies the item description.
        /// </summary>
        public const string ItemDesc = "ItemDesc";

        /// <summary>
        /// Identifies the allocation items.
        /// </summary>
        public const string AllocationItems = "AllocationItems";

        /// <summary>
        /// Identifies items which AllocationItems is of the type NamedEntityDataCollection.
        /// </summary>
        public const string Items = "Items";

        /// <summary>
        /// Identifies the schedule item
        /// </summary>
        public const string ScheduleItem = "ScheduleItem";

        /// <summary>
        /// Identifies if the allocation is a summary.
        /// </summary>
        public const string IsSummary = "IsSummary";

        /// <summary>
        /// Identifies the allocation line type.
        /// </summary>
        public const string LineType = "LineType";

        /// <summary>
        /// Identifies the curve type.
        /// </summary>
        public const string CurveType = "CurveType";

        /// <summary>
        /// Identifies the allocation start date.
        /// </summary>
        public const string StartDate = "StartDate";

        /// <summary>
        /// Identifies the allocation end date.
        /// </summary>
        public const string EndDate = "EndDate";

        /// <summary>
        /// Identifies the allocation amount.
        /// </summary>
        public const string ItemAmount = "ItemAmount";

        /// <summary>
        /// Identifies the item variance.
        /// </summary>
        public const string ItemVariance = "ItemVariance";

        /// <summary>
        /// Identifies the variance.
        /// </summary>
        public const string AllowVariance = "AllowVariance";

        /// <summary>
        /// Identifies whether partition allows variances.  Determines the value of AllowItemVariance
        /// on client side.
        /// </summary>
        public const string AllowItemVariance = "AllowItemVariance";

        /// <summary>
        /// Identifies the revised amount.
        /// </summary>
        public const string RevisedAmount = "RevisedAmount";

        /// <summary>
        /// Identifies the financial allocations attached to an allocation item.  Used in the Financial Budget Detail
        /// modal and Allocation Rows API.  This needed to be a variant that can be serialized.
        /// </summary>
        public const string FinancialAllocations = "FinancialAllocations";

        /// <summary>
        /// Identifies the notes for this financial allocation.  Should only be populated on leaf nodes.
        /// </summary>
        public const string Notes = "Notes";

        /// <summary>
        /// Identifies the comments for this financial allocation.  Should only be populated on leaf nodes.
        /// </summary>
        public const string Comments = "Comments";

        /// <summary>
        /// Identifies the contact associated with the note or the comment.
        /// </summary>
        public const string Contact = "Contact";

        /// <summary>
        /// The start date of the current period relative to the allocation level (weekly, monthly, quarterly).
        /// </summary>
        public const string CurrentPeriodStartDate = "CurrentPeriodStartDate";

        /// <summary>
        /// Identifies the released amount.
        /// </summary>
        public const string ReleasedAmount = "ReleasedAmount";

        /// <summary>
        /// Identifies the financial allocation dimensions on allocations.  Needed in order to filter allocation grids
        /// and chart.
        /// </summary>
        public const string DomainPartitionId = "DomainPartitionId";

        /// <summary>
        /// Identifies the date/time this item was creatd.
        /// </summary>
        public const string CreatedDateTime = "CreatedDateTime";

        /// <summary>
        /// Identifies the date/time this item was modified last.
        /// </summary>
        public const string ModifiedDateTime = "ModifiedDateTime";

        /// <summary>
        /// Used when the allocation is projected, released, or custom to show the accumulated amount up to the date.
        /// </summary>
        public const string AllocationAmount = "AllocationAmount";

        /// <summary>
        /// Used when the allocation is projected, released, or custom to show the accumulated amount up to the date.
        /// </summary>
        public const string AllocationDate = "AllocationDate";

        /// <summary>
        /// Used to capture the partition of the project linked with the allocation record.
        /// </summary>
        public const string LinkedPartitionEntityId = "LinkedPartitionEntityId";

        /// <summary>
        /// Used to capture the entity of the milestone (project or financial plan record) linked with the allocation record.
        /// </summary>
        public const string LinkedEntityId = "LinkedEntityId";

        /// <summary>
        /// Used to identify release milestone (relationship) partitions that need to be considered for a given record.
        /// </summary>
        public const string LinkedPartitionIds = "LinkedPartitionIds";
    }
}
