/*
 * Plain data classes describe a project schedule. MsProjectData is the root: it holds task
 * records, links between tasks and schedule-level extended attributes, and each MsProjectTaskData
 * carries its own baselines and extended attributes. The classes have no behavior, so every
 * collection property starts null and every DateTime starts at DateTime.MinValue unless a caller
 * or serializer sets it. No other class here holds MsProjectResourceData.
 */
using System;
using System.Collections.Generic;

namespace alnevan.galnelio.kpi.domain.utility
{
    /// <summary>
    /// None of the three sequences is initialized, so code reading a newly constructed instance
    /// must handle null rather than an empty sequence.
    /// </summary>
    public class MsProjectData
    {
        public IEnumerable<MsProjectTaskData> TaskDatas { get; set; }

        public IEnumerable<MsProjectTaskLinkData> TaskLinkDatas { get; set; }

        public IEnumerable<MsProjectExtendedAttributeData> ExtendedAttributes { get; set; }
    }

    /// <summary>
    /// One record carries slots for several value types at once. The class does not mark which slot
    /// is meaningful, so readers decide from FieldId, Alias or FieldName. DurationValue is text,
    /// not a TimeSpan.
    /// </summary>
    public class MsProjectExtendedAttributeData
    {
        public string TextValue { get; set; }

        public decimal NumericValue { get; set; }

        public string StringValue { get; set; }

        public bool FlagValue { get; set; }

        public string DurationValue { get; set; }

        public DateTime DateValue { get; set; }

        public string FieldId { get; set; }
        public string Alias { get; set; }
        public string FieldName { get; set; }
    }

    /// <summary>
    /// Describes an availability window with its units. AvailableUnits is a double, and the class
    /// does not check that AvailableFrom comes before AvailableTo.
    /// </summary>
    public class MsProjectResourceData
    {
        public DateTime AvailableFrom { get; set; }

        public DateTime AvailableTo { get; set; }

        public double AvailableUnits { get; set; }
    }

    /// <summary>
    /// BaselineNumber is kept as text, and Duration and Work are strings rather than numeric or
    /// TimeSpan values, so any arithmetic on them needs parsing first. Cost is a decimal, while
    /// FixedCost, Bcwp and Bcws are doubles.
    /// </summary>
    public class MsProjectTaskBaselineData
    {
        public string BaselineNumber { get; set; }

        public double Bcwp { get; set; }

        public double Bcws { get; set; }

        public decimal Cost { get; set; }

        public string Duration { get; set; }

        public bool EstimatedDuration { get; set; }

        public DateTime Finish { get; set; }

        public double FixedCost { get; set; }

        public bool Interim { get; set; }

        public DateTime Start { get; set; }

        public string Work { get; set; }
    }

    /// <summary>
    /// Nullable bools separate "unset" from false for many flags, whereas IsSummary, Warning,
    /// DisplayOnTimeline and the other plain bools default to false when absent. Uid and Id are
    /// separate integers.
    /// </summary>
    public class MsProjectTaskData
    {
        public IEnumerable<MsProjectTaskBaselineData> TaskBaselineDatas { get; set; }

        public IEnumerable<MsProjectExtendedAttributeData> TaskExtendedAttributes { get; set; }

        public string FileName { get; set; }
        public int Uid { get; set; }
        public bool? IgnoreResourceCalendar { get; set; }
        public string HyperlinkSubAddress { get; set; }
        public string HyperlinkAddress { get; set; }
        public string Hyperlink { get; set; }
        public DateTime PreleveledFinish { get; set; }
        public DateTime PreleveledStart { get; set; }
        public bool? LevelingCanSplit { get; set; }
        public bool? LevelAssignments { get; set; }
        public DateTime Deadline { get; set; }
        public DateTime ConstraintDate { get; set; }
        /// <summary>
        /// CV here and CostVariance further down are independent doubles, and nothing keeps them
        /// equal.
        /// </summary>
        public double CV { get; set; }
        public double ACWP { get; set; }
        public decimal RemainingOvertimeCost { get; set; }
        public decimal RemainingCost { get; set; }
        public bool? HideBar { get; set; }
        public decimal ActualOvertimeCost { get; set; }
        public bool? IsRollup { get; set; }
        public double BCWP { get; set; }
        public bool DisplayOnTimeline { get; set; }
        public string FinishText { get; set; }
        public string Duration { get; set; }
        public string DurationText { get; set; }
        public string StartText { get; set; }
        public bool? IsActive { get; set; }
        public bool? DisplayAsSummary { get; set; }
        public decimal BudgetCost { get; set; }
        public DateTime ManualFinish { get; set; }
        public DateTime ManualStart { get; set; }
        public string NotesRTF { get; set; }
        public string NotesText { get; set; }
        public string Guid { get; set; }
        public bool? IsExpanded { get; set; }
        public bool? IsManual { get; set; }
        public int CommitmentType { get; set; }
        public DateTime CommitmentFinish { get; set; }
        public DateTime CommitmentStart { get; set; }
        public string StatusManager { get; set; }
        public bool? IsPublished { get; set; }
        public int PhysicalPercentComplete { get; set; }
        public double BCWS { get; set; }
        public bool Warning { get; set; }
        public decimal ActualCost { get; set; }
        public DateTime ActualFinish { get; set; }
        public bool? IsEstimated { get; set; }
        public bool? IsOverallocated { get; set; }
        public bool IsSummary { get; set; }
        public bool? IsRecurring { get; set; }
        public bool? IsEffortDriven { get; set; }
        public bool? IsResumeValid { get; set; }
        public DateTime Resume { get; set; }
        public DateTime Stop { get; set; }
        public DateTime Finish { get; set; }
        public DateTime Start { get; set; }
        public int Priority { get; set; }
        public int OutlineLevel { get; set; }
        public string Name { get; set; }
        public string OutlineNumber { get; set; }
        public string WBSLevel { get; set; }
        public string WBS { get; set; }
        public string Contact { get; set; }
        public DateTime Created { get; set; }
        public bool? IsNull { get; set; }
        public int Id { get; set; }
        public bool? IsMilestone { get; set; }
        public bool? IsCritical { get; set; }
        public bool? IsSubprojectReadOnly { get; set; }
        public DateTime ActualStart { get; set; }
        public decimal OvertimeCost { get; set; }
        public decimal Cost { get; set; }
        public int PercentWorkComplete { get; set; }
        public int PercentComplete { get; set; }
        public double FixedCost { get; set; }
        /// <summary>
        /// Each slack value comes as an int plus a TimeSpan twin: TotalSlack/TotalSlackTimeSpan and
        /// the three pairs after it. They are set independently, and the class does not derive one
        /// from the other.
        /// </summary>
        public int TotalSlack { get; set; }
        public TimeSpan TotalSlackTimeSpan { get; set; }
        public int FreeSlack { get; set; }
        public TimeSpan FreeSlackTimeSpan { get; set; }
        public int FinishSlack { get; set; }
        public TimeSpan FinishSlackTimeSpan { get; set; }
        public int StartSlack { get; set; }
        public TimeSpan StartSlackTimeSpan { get; set; }
        public double CostVariance { get; set; }
        public DateTime LateFinish { get; set; }
        public DateTime LateStart { get; set; }
        public DateTime EarlyFinish { get; set; }
        public DateTime EarlyStart { get; set; }
        public int ExternalId { get; set; }
        public string ExternalTaskProject { get; set; }
        public string SubprojectName { get; set; }
        public bool IsExternalTask { get; set; }
        public bool IgnoreWarnings { get; set; }
        public bool IsMarked { get; set; }
        public bool IsSubproject { get; set; }
        public string ActivityId { get; set; }
    }

    /// <summary>
    /// Describes a dependency between two tasks. PredTask and SuccTask are plain ints with no
    /// object reference to MsProjectTaskData, and LinkLag is an int whose unit text travels
    /// separately in LagFormat.
    /// </summary>
    public class MsProjectTaskLinkData
    {
        public bool IsCrossProject { get; set; }

        public string CrossProjectName { get; set; }

        public int LinkLag { get; set; }

        public string LagFormat { get; set; }

        public int PredTask { get; set; }

        public int SuccTask { get; set; }

        public string LinkType { get; set; }
    }
}
