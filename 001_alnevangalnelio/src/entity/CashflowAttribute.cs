namespace alnevan.galnelio.entity
{
    /// <summary>
    /// Holds the names of Cashflow attributes.
    /// </summary>
    public static class CashflowAttribute
    {
        /// <summary>
        /// Identifies the unique number of the record.
        /// </summary>
        public const string UniqueNumber = "UniqueNumber";

        /// <summary>
        /// Identifies the unique name of the record.
        /// </summary>
        public const string UniqueName = "UniqueName";

        // ReSharper disable once InconsistentNaming
        /// <summary>
        /// Identifies the name of the record.
        /// </summary>
        public const string Name = "Name";

        /// <summary>
        /// Identifies the number of the record.
        /// </summary>
        public const string Number = "Number";

        /// <summary>
        /// Identifies the subject of the record.
        /// </summary>
        public const string Subject = "Subject";

        /// <summary>
        /// Identifies the description of the record.
        /// </summary>
        public const string Description = "Description";

        /// <summary>
        /// Identifies the type of the record.
        /// </summary>
        public const string Type = "Type";

        /// <summary>
        /// Identifies the category of the record.
        /// </summary>
        public const string Category = "Category";

        // ReSharper disable once InconsistentNaming
        /// <summary>
        /// Identifies the status of the record.
        /// </summary>
        public const string Status = "Status";

        /// <summary>
        /// Identifies the sequence of the record.
        /// </summary>
        public const string Sequence = "Sequence";

        /// <summary>
        /// Identifies the version of the record.
        /// </summary>
        public const string Version = "Version";

        /// <summary>
        /// Identifies the current financial period.
        /// </summary>
        public const string CurrentPeriod = "CurrentPeriod";

        /// <summary>
        /// Identifies the notes of the record.
        /// </summary>
        public const string Notes = "Notes";

        /// <summary>
        /// Identifies the date which the record was created.
        /// </summary>
        public const string DateCreated = "DateCreated";

        /// <summary>
        /// Identifies the date in which the record was requested.
        /// </summary>
        public const string RequestedDate = "RequestedDate";

        /// <summary>
        /// Identifies the date in which the record is due.
        /// </summary>
        public const string DueDate = "DueDate";

        /// <summary>
        /// Identifies the date in which the record was approved.
        /// </summary>
        public const string ApprovedDate = "ApprovedDate";

        /// <summary>
        /// Identifies the starting date of the record.
        /// </summary>
        public const string StartDate = "StartDate";

        /// <summary>
        /// Identifies the ending date of the record.
        /// </summary>
        public const string EndDate = "EndDate";

        /// <summary>
        /// Identifies whether or not to automatically populate the date fields.
        /// </summary>
        public const string AutoPopulateStartEndDates = "AutoPopulateStartEndDates";

        /// <summary>
        /// Identifies the contact in which the record was requested from.
        /// </summary>
        public const string RequestedBy = "RequestedBy";

        /// <summary>
        /// Identifies the contact in which the record was created by.
        /// </summary>
        public const string CreatedBy = "CreatedBy";

        /// <summary>
        /// Identifies the contact in whom is responsible for the record.
        /// </summary>
        public const string Responsible = "Responsible";

        /// <summary>
        /// Identifies the period set of the record.
        /// </summary>
        public const string PeriodSet = "PeriodSet";

        /// <summary>
        /// Identifies the default forecast curve.
        /// </summary>
        public const string DefaultForecastCurve = "DefaultForecastCurve";

        /// <summary>
        /// Identifies the timeline current year.
        /// </summary>
        public const string TimescaleCurrentYear = "TimescaleCurrentYear";

        /// <summary>
        /// Identifies the timeline next year.
        /// </summary>
        public const string TimescaleNextYear = "TimescaleNextYear";

        /// <summary>
        /// Identifies the timeline beyond next year.
        /// </summary>
        public const string TimescaleBeyondNextYear = "TimescaleBeyondNextYear";

        /// <summary>
        /// Identifies the timeline previous years
        /// </summary>
        public const string TimescalePreviousYears = "TimescalePreviousYears";

        /// <summary>
        /// Determines whether snapshot exists or not.
        /// </summary>
        public const string Snapshot = "Snapshot";

        /// <summary>
        /// Identifies the forecast period set.
        /// </summary>
        public const string ForecastPeriodSet = "ForecastPeriodSet";

        /// <summary>
        /// Identifies the type of value source.
        /// </summary>
        public const string ValueSourceType = "ValueSourceType";

        /// <summary>
        /// Identifies the WBS segment level.
        /// </summary>
        public const string ValueSourceWBS = "ValueSourceWBS";

        /// <summary>
        /// Identifies the documents.
        /// </summary>
        public const string Documents = "Documents";

        /// <summary>
        /// Identifies the partition id.
        /// </summary>
        public const string PartitionId = "PartitionId";

        /// <summary>
        /// Identifies the curves.
        /// </summary>
        public const string Curves = "Curves";

        /// <summary>
        /// Identifies the types.
        /// </summary>
        public const string Types = "Types";

        /// <summary>
        /// Identifies the line type.
        /// </summary>
        public const string LineType = "LineType";

        /// <summary>
        /// Identifies the line types.
        /// </summary>
        public const string LineTypes = "LineTypes";

        /// <summary>
        /// Identifies the cureve type.
        /// </summary>
        public const string CurveType = "CurveType";

        /// <summary>
        /// Identifies the cureve starting point.
        /// </summary>
        public const string CurveStartingPoint = "CurveStartingPoint";

        /// <summary>
        /// Identifies the current period starting date.
        /// </summary>
        public const string CurrentPeriodStartDate = "CurrentPeriodStartDate";

        /// <summary>
        /// Identifies the document entity def.
        /// </summary>
        public const string DocumentEntityDef = "DocumentEntityDef";

        /// <summary>
        /// Identifies the date field.
        /// </summary>
        public const string DateField = "DateField";

        /// <summary>
        /// Identifies the fiter.
        /// </summary>
        public const string Filter = "Filter";

        /// <summary>
        /// Identifies the metric name.
        /// </summary>
        public const string MetricName = "MetricName";

        /// <summary>
        /// Identifies the lineage source.
        /// </summary>
        public const string LineageSource = "LineageSource";

        /// <summary>
        /// Identifies the default forecast curve type.
        /// </summary>
        public const string DefaultForecastCurveType = "DefaultForecastCurveType";

        /// <summary>
        /// Determines whether to add all items.
        /// </summary>
        public const string AddAllItems = "AddAllItems";

        /// <summary>
        /// Identifies the hierarchy level.
        /// </summary>
        public const string HierarchyLevel = "HierarchyLevel";

        /// <summary>
        /// Identifies the scope of type.
        /// </summary>
        public const string ScopeOfType = "ScopeOfType";

        /// <summary>
        /// Identifies the summary level segment.
        /// </summary>
        public const string SummaryLevelSegment = "SummaryLevelSegment";

        /// <summary>
        /// Identifies the WBS filter.
        /// </summary>
        public const string WBSFilter = "WBSFilter";

        /// <summary>
        /// Identifies the partition filter.
        /// </summary>
        public const string PartitionFilter = "PartitionFilter";

        /// <summary>
        /// Identifies the cashflow forecast.
        /// </summary>
        public const string CashflowForecast = "CashflowForecast";

        /// <summary>
        /// Identifies the schedule link type.
        /// </summary>
        public const string ScheduleLinkType = "ScheduleLinkType";

        /// <summary>
        /// Identifies the start date map.
        /// </summary>
        public const string StartDateMap = "StartDateMap";

        /// <summary>
        /// Identifies the end date map.
        /// </summary>
        public const string EndDateMap = "EndDateMap";
    }
}
