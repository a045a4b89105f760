namespace alnevan.galnelio.entity
{
    /// <summary>
    /// Holds the names of Capital Plan attributes.
    /// </summary>
    public static class CapitalPlanAttribute
    {
        /// <summary>
        /// Identifies the Capital Plan prefix e.g. "CapitalPlan.{domainPartitionid}.{entityid}.{attributename}".
        /// </summary>
        public const string CapitalPlan = "CapitalPlan";

        /// <summary>
        /// Identifies Capital Plan item.
        /// </summary>
        public const string CapitalPlanItems = "CapitalPlanItems";

        /// <summary>
        /// Identifies Capital Plan item.
        /// </summary>
        public const string CapitalPlanItemId = "CapitalPlanItemId";

        /// <summary>
        /// Identifies partition.
        /// </summary>
        public const string PartitionId = "PartitionId";

        /// <summary>
        /// Identifies the name for the record.
        /// </summary>
        public const string Name = "Name";

        /// <summary>
        /// Identifies the unique name for the record.
        /// </summary>
        public const string UniqueName = "UniqueName";

        /// <summary>
        /// Identifies the unique number for the record.
        /// </summary>
        public const string UniqueNumber = "UniqueNumber";

        /// <summary>
        /// Identifies the subject.
        /// </summary>
        public const string Subject = "Subject";

        /// <summary>
        /// Identifies the Fund that has the reference (budget) to items.
        /// </summary>
        public const string FundItems = "FundItems";

        /// <summary>
        /// Identifies the default curve type.
        /// </summary>
        public const string DefaultForecastCurveType = "DefaultForecastCurveType";

        /// <summary>
        /// Identifies the curve type.
        /// </summary>
        public const string CurveType = "CurveType";

        /// <summary>
        /// Identifies the default curve type.
        /// </summary>
        public const string DefaultCurveType = "DefaultCurveType";

        /// <summary>
        /// Identifies the partition path.
        /// </summary>
        public const string PartitionPath = "PartitionPath";

        /// <summary>
        /// Identifies the path for the record.
        /// </summary>
        public const string Path = "Path";

        /// <summary>
        /// Identifies the parent.
        /// </summary>
        public const string Parent = "Parent";

        /// <summary>
        /// Identifies the source project.
        /// </summary>
        public const string SourceProject = "SourceProject";

        /// <summary>
        /// Identifies the lineage source.
        /// </summary>
        public const string LineageSource = "LineageSource";

        /// <summary>
        /// Identifies the CapitalPlan amount.
        /// </summary>
        public const string CapitalPlanAmount = "CapitalPlanAmount";

        /// <summary>
        /// Identifies the Capital Plan ending date.
        /// </summary>
        public const string PlanEnd = "PlanEnd";

        /// <summary>
        /// Identifies the Capital Plan starting date.
        /// </summary>
        public const string PlanStart = "PlanStart";

        /// <summary>
        /// Identifies the sequence.
        /// </summary>
        public const string Sequence = "Sequence";

        /// <summary>
        /// Identifies the version.
        /// </summary>
        public const string Version = "Version";

        /// <summary>
        /// Identifies the number.
        /// </summary>
        public const string Number = "Number";

        /// <summary>
        /// Identifies the released upon approval amount.
        /// </summary>
        public const string ReleasedUponApproval = "ReleasedUponApproval";

        /// <summary>
        /// Identifies the WBS Segment level.
        /// </summary>
        public const string WbsSegmentLevel = "WbsSegmentLevel";

        /// <summary>
        /// Identifies the milestone items.
        /// </summary>
        public const string MilestoneItems = "MilestoneItems";

        /// <summary>
        /// Identifies the Capital Plan item amount.
        /// </summary>
        public const string ItemAmount = "ItemAmount";
        
        /// <summary>
        /// Identifies the item level attributes.
        /// </summary>
        public static class AllocationItem
        {
            /// <summary>
            /// Identifies the curve type.
            /// </summary>
            public const string CurveType = "CurveType";

            /// <summary>
            /// Identifies the end date.
            /// </summary>
            public const string EndDate = "EndDate";

            /// <summary>
            /// Identifies the amount.
            /// </summary>
            public const string ItemAmount = "ItemAmount";

            /// <summary>
            /// Identifies the start date.
            /// </summary>
            public const string StartDate = "StartDate";
        }

        /// <summary>
        /// Identifies the configuration attributes.
        /// </summary>
        public static class Configuration
        {
            /// <summary>
            /// Whether to release the project upon a capital plan approval.
            /// </summary>
            public const string ReleaseProjectsUponCapitalPlanApproval = "ReleaseProjectsUponCapitalPlanApproval";

            /// <summary>
            /// Whether the funding budget should be automatically created alongside a planning budget.
            /// </summary>
            public const string CreateFundingBudgetSameAsPlanningBudget = "CreateFundingBudgetSameAsPlanningBudget";
        }

        /// <summary>
        /// Identifies the financial period attributes that are prepended to custom columns that are coming in.
        /// </summary>
        public static class FinancialPeriods
        {
            /// <summary>
            /// Identifies the financ eperiods.
            /// </summary>
            public const string Periods = "Periods";
        }

        /// <summary>
        /// Identifies the project level attributes.
        /// </summary>
        public static class Project
        {
            /// <summary>
            /// Identifies the allocations.
            /// </summary>
            public const string AllocationItems = "AllocationItems";

            /// <summary>
            /// Identifies the budget total.
            /// </summary>
            public const string BudgetTotal = "BudgetTotal";

            /// <summary>
            /// Identifies the Capital Plan for this project.
            /// </summary>
            public const string CapitalPlan = "CapitalPlan";

            /// <summary>
            /// Identifies the Planning Budget for this project.
            /// </summary>
            public const string PlanningBudget = "PlanningBudget";

            /// <summary>
            /// Identifies the schedule end.
            /// </summary>
            public const string ScheduleEnd = "ScheduleEnd";

            /// <summary>
            /// Identifies the schedule start.
            /// </summary>
            public const string ScheduleStart = "ScheduleStart";

            /// <summary>
            /// Identifies the partition item state.
            /// </summary>
            public const string PartitionItemState = "PartitionItemState";

            /// <summary>
            /// Identifies the partition item type.
            /// </summary>
            public const string PartitionItemType = "PartitionItemType";

            /// <summary>
            /// Identifies the priority.
            /// </summary>
            public const string CapitalPlanPriority = "CapitalPlanPriority";

            /// <summary>
            /// Identifies the project status.
            /// </summary>
            public const string ProjectStatus = "ProjectStatus";

            /// <summary>
            /// Identifies the project type.
            /// </summary>
            public const string Type = "Type";

            /// <summary>
            /// Identifies the release date.
            /// </summary>
            public const string ReleaseDateTime = "ReleaseDateTime";

            /// <summary>
            /// Identifies if the project has been released.
            /// </summary>
            public const string Released = "Released";

            /// <summary>
            /// Identifies the released by.
            /// </summary>
            public const string ReleasedBy = "ReleasedBy";

            /// <summary>
            /// Identifies the released by contact.
            /// </summary>
            public const string ReleasedByContactCompanyLabel = "ReleasedBy.ContactCompanyLabel";

            /// <summary>
            /// Identifies the source project.
            /// </summary>
            public const string SourceProject = "SourceProject";

            /// <summary>
            /// Identifies the target project.
            /// </summary>
            public const string TargetProject = "TargetProject";

            /// <summary>
            /// Identifies the project partition action.
            /// </summary>
            public const string SourcePartitionAction = "SourcePartitionAction";

            /// <summary>
            /// Identifies the project name.
            /// </summary>
            public const string Name = "Name";

            /// <summary>
            /// Identifies the project label.
            /// </summary>
            public const string Label = "Label";

            /// <summary>
            /// Identifies the project path.
            /// </summary>
            public const string Path = "Path";

            /// <summary>
            /// Identifies the partition client id.
            /// </summary>
            public const string PartitionClientId = "PartitionClientId";
        }
    }
}
