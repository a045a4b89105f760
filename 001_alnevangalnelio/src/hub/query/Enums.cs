namespace alnevan.galnelio.hub.query
{
    /// <summary>
    /// Indicates what type of automatic sorting to include.
    /// </summary>
    public enum AutoSortType
    {
        /// <summary>
        /// No additional sorting.
        /// </summary>
        None,

        /// <summary>
        /// Sort by Log Order.
        /// </summary>
        TagBox,

        /// <summary>
        /// Sort by Sequence Number.
        /// </summary>
        Log
    }

    /// <summary>
    /// Indicates how to evaluate the entity definition.
    /// </summary>
    public enum EntityDefMode
    {
        /// <summary>
        /// Evaluates any matching entity definition.
        /// </summary>
        Any,

        /// <summary>
        /// Evaluates a single entity definition.
        /// </summary>
        Single,

        /// <summary>
        /// Evaluate multiple entity definitions.
        /// </summary>
        Multiple,

        /// <summary>
        /// Evaluate lineal entity definitions.
        /// </summary>
        Lineal
    }

    /// <summary>
    /// Indicates the date part to use in the attribute value evaluation.
    /// </summary>
    public enum DatePartInterval
    {
        /// <summary>
        /// No operation to perform
        /// </summary>
        None,
        /// <summary>
        /// These members have no doc comments. They are numbered 1 to 4 in this order after None,
        /// so the order is part of the contract.
        /// </summary>
        Day,
        Month,
        Weekday,
        Year
    }

    /// <summary>
    /// Indicates the date part to use in the attribute value evaluation.
    /// </summary>
    public enum ImplicitType
    {
        /// <summary>
        /// Operation type not specified.
        /// </summary>
        Default,

        /// <summary>
        /// Operations the entities that match the specified request context.
        /// </summary>
        Entity,

        /// <summary>
        /// Operations the entities whether the match the specified request
        /// context or not.
        /// </summary>
        All
    }

    /// <summary>
    /// Indicates the partition scope to use in an Implicit filter.
    /// </summary>
    /// <remarks>
    /// The PartitionScope represents a context extension to the target 
    /// entity definition.  The search scope indicates the range 
    /// within the domain to find entities from.
    /// 
    /// The scope is initial found during the Query.  This value 
    /// may be constrained when saving via Domain Server Web API.
    /// 
    /// When sent to the Portal for entity definition request, the 
    /// PartitionScope can be used to filter items. For example, 
    /// when PartitionScope is set to Partition or Domain, then 
    /// items are filtered to ensure they use the same domain 
    /// partition context. Whereas when set to Partition or DomainPartition, 
    /// then the items are filtered to ensure they use the same
    /// PartitionId (i.e., View Partition). However, for the 
    /// other scopes comparing partition IDs is not relevant, so 
    /// filtering is not applied in the Portal.
    /// </remarks>
    public enum PartitionScope
    {
        /// <summary>
        /// Search range is the current partition.
        /// </summary>
        /// <remarks>
        /// The effect is that entities available are within the current partition only.
        /// </remarks>
        Partition,

        /// <summary>
        /// Search range is within the current domain (across partitions).
        /// </summary>
        /// <remarks>
        /// The effect is that entities from all partitions are available.
        /// </remarks>
        Domain,

        /// <summary>
        /// Search range is within the domain partition.
        /// </summary>
        DomainPartition,

        /// <summary>
        /// Search range includes all domains.
        /// </summary>
        Any,

        /// <summary>
        /// Valid only when target entity is account entity and involves host/guest domains.
        /// 
        /// This scope rule limits the search range to only guest accounts in host
        /// domain.
        /// </summary>
        Match,

        /// <summary>
        /// The scopes kBuilder's report prompts search with: records the user may read, and the
        /// user's own private ones.
        /// </summary>
        Read,

        Private,

        /// <summary>
        /// The scopes kBuilder's hub migration gives the queries it writes.
        /// </summary>
        Work,

        Global
    }

    /// <summary>
    /// The mode to apply to the query serach for the lineage attributes.
    /// </summary>
    public enum QueryLiftMode
    {
        /// <summary>
        /// Default is the nearest lift mode.
        /// </summary>
        Default,

        /// <summary>
        /// Nearest lift mode means that the lift will happen based on the nearest
        /// editable data based upon the query's partition details.
        /// </summary>
        Nearest,

        /// <summary>
        /// Current and ancestors. The lift will happen based on any editable data
        /// from current partition and all ancestors. In the case of domain-level
        /// queries, this means all partitions from orphan folder up to the common
        /// ancestor folder (and its ancestors).
        /// </summary>
        CurrentAndAncestors
    }

    /// <summary>
    /// Used to indicate the query mode, EG how to apply certain filters.
    /// </summary>
    public enum QueryMode
    {
        /// <summary>
        /// Apply no special filters.
        /// </summary>
        System,

        /// <summary>
        /// Adds is-approved filter.
        /// </summary>
        User
    }

    /// <summary>
    /// Keys for query parameters. Lookups match the exact string, so changing a value breaks
    /// callers that send the old key even if the constant's name stays the same.
    /// </summary>
    public static class QueryParameterNames
    {
        public const string EntityId = "EntityId";
        /// <summary>
        /// Each value equals its member name. Keep that pattern when adding keys so that the name
        /// and the text never diverge.
        /// </summary>
        public const string IncludeRoot = "IncludeRoot";
        public const string ParentId = "ParentId";
        public const string ParentAttribute = "ParentAttribute";
    }

    /// <summary>
    /// Used to indicate the type of query being requested.  
    /// </summary>
    public enum QueryType
    {
        /// <summary>
        /// Not specified.
        /// </summary>
        Default,

        /// <summary>
        /// Used to request recipient approval information for the messages
        /// in the outbox.
        /// </summary>
        MessageParticipant,

        /// <summary>
        /// Provides the current logged in person's subscribed apps.
        /// </summary>
        Apps,

        /// <summary>
        /// Calculates the CRDL totals by CRDL Item.
        /// </summary>
        FundingBudgetItem,

        /// <summary>
        /// Calculates the World Break Down Items (Activities).
        /// </summary>
        WorkBreakdownActivities,

        /// <summary>
        /// Provides the list of valid cost item statuses.
        /// </summary>
        CostItemStatus,

        /// <summary>
        /// Requests the projects configuration.
        /// </summary>
        Configuration,

        /// <summary>
        /// Requests partition tree
        /// </summary>
        ProjectPartitionTree,

        /// <summary>
        /// Requests for work breakdown columns for the Specified entity
        /// </summary>
        WorkBreakdownColumnDefinitions,

        /// <summary>
        /// Provides the list of entity definition attributes.
        /// </summary>
        EntityDefAttributes,

        /// <summary>
        /// Operations the entity definition with the parrent entity definition.
        /// </summary>
        EntityDefsByParentEntityDef,

        /// <summary>
        /// Calculates the CashflowForecastItems that are not transfer items
        /// </summary>
        CashflowForecastItems,

        /// <summary>
        /// Calculates the CapitalPlanningItems that are not transfer items
        /// </summary>
        CapitalPlanningItems,

        /// <summary>
        /// Calculates the CapitalPlanningDetails (total) that are not transfer items
        /// </summary>
        CapitalPlanningTotals,

        /// <summary>
        /// Calculates EarnedValue items.
        /// </summary>
        EarnedValueItems,

        /// <summary>
        /// Summarizes the committed and pending documents to the parent Work Breakdown Item
        /// </summary>
        WorkBreakdownDocumentRollup,

        /// <summary>
        /// Summarizes the Work Breakdown Item at a given segment level
        /// </summary>
        WorkBreakdownParentBySegmentLevel,

        /// <summary>
        ///  Selects all groups
        /// </summary>
        Groups,

        /// <summary>
        /// Summarizes the selected currency rate type
        /// </summary>
        CurrencyRateTypes,

        /// <summary>
        /// Selects metrics of a portfolio
        /// </summary>
        Metrics,

        /// <summary>
        /// Gets the product licenses for the Partition.
        /// </summary>
        ProductLicenses,

        /// <summary>
        /// Calculates FundRule-In totals by Work Breakdown Item
        /// </summary>
        WorkBreakdownFundRules,

        /// <summary>
        /// Retrieves an attribute within a parent container entity or the container itself..
        /// </summary>
        /// <remarks>
        /// As an optimization, if there is an implicit binary filter checking 
        /// that an attribute of the container's child equals a particular value,
        /// the query processor will reduce the result set to that container.
        /// Otherwise, if you specify an explicit filter on the path below the container, 
        /// the query processor will find all the children of that container instead of 
        /// the container itself.
        /// </remarks>
        IncludeContainer,

        /// <summary>
        /// Calculates the  PermissionLevelGroup totals
        /// </summary>
        PermissionLevelGroups,

        /// <summary>
        /// Selects all projects/subfolders independent of permissions with a breakdown of the projects they contain.
        /// </summary>
        Tree,

        /// <summary>
        /// Calculates the World Break Down Items (Activities)
        /// </summary>
        WorkBreakdownAllItems,

        /// <summary>
        /// Provides the list of available/open shareable apps.
        /// </summary>
        ShareableApps,

        /// <summary>
        /// Operates a flat folder query without permissions.
        /// </summary>
        FlatFolder,

        /// <summary>
        /// Provides a list of known feeds in all projects in the current partition.
        /// </summary>
        Feeds,

        /// <summary>
        /// Selects all apps and their share info that have launch permission for the logged in person.
        /// </summary>
        LaunchApps,

        /// <summary>
        /// Provides a list of logs in all projects in the current partition.
        /// </summary>
        Logs,

        /// <summary>
        /// Provides a list of available/open applications with app history info.
        /// </summary>
        AppLists,

        /// <summary>
        /// Runs an aggregate function such as count you specify as a result distinct attribute value expression.
        /// </summary>
        DistinctAttribute,

        /// <summary>
        /// Provides a existing clients.
        /// </summary>
        Clients,

        /// <summary>
        /// Provides a list of available reports in a project.
        /// </summary>
        Reports,

        /// <summary>
        /// Selects all company profiles.
        /// </summary>
        CompanyProfiles,

        /// <summary>
        /// Provides a list of data sources in all projects in the current partition.
        /// </summary>
        DataSources,

        /// <summary>
        /// Provides the list of available asset types. As of v7.10, the query is
        /// performed against the Asset Type subfolder to any folder.
        /// </summary>
        AssetType,

        /// <summary>
        /// Provides the list of assets in all projects in the current partition. As of 
        /// v3.7, the query is performed against the Asset subfolder to any folder.
        /// </summary>
        Asset,

        /// <summary>
        /// Hydrates markups related to the requested entities
        /// </summary>
        HydrateMarkups,

        /// <summary>
        /// Queries the base table.
        /// </summary>
        DataStoreBaseTable,

        /// <summary>
        /// Retrieves dynamic attributes.
        /// </summary>
        DynamicAttributes,

        /// <summary>
        /// Flattens segments.
        /// </summary>
        WorkBreakdownFlattenedSegments,

        /// <summary>
        /// Selects the list of tasks in the project hub.
        /// </summary>
        ProjectHubTasks,

        /// <summary>
        /// Queries review file status for Design Manager.
        /// </summary>
        ReviewFileStatus,

        /// <summary>
        /// Queries progress header options the entity supports automated values by.
        /// </summary>
        TaskProgressHeader,

        /// <summary>
        /// Gets a list of all the configured lookup lists.
        /// </summary>
        LookupLists,

        /// <summary>
        /// Computes fund items in the CRDL by document instead of Work Breakdown
        /// Item.
        /// </summary>
        DocumentFundItems,

        /// <summary>
        /// The records of the signed-in user, as kBuilder's report prompts search them.
        /// </summary>
        User,

        /// <summary>
        /// The type kBuilder's hub migration gives its message participants query.
        /// </summary>
        Primary,
    }
}
