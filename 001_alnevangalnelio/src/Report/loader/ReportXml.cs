/*
 * String names for report XML elements and attributes, kept as constants in one static class so
 * report loading code can use a member instead of a literal. Because each member is a const, its
 * text is copied into every assembly that uses it at build time, so a changed value reaches
 * callers only after they are rebuilt. Singular and plural pairs sit side by side, such as Report
 * and Reports, Field and Fields, Parameter and Parameters, and ReportImage and ReportImages.
 */
namespace alnevan.galnelio.report.loader
{
    public static class ReportXml
    {
        public const string ApplicationName = "ApplicationName";
        public const string AppName = "AppName";
        public const string AppRefs = "AppRefs";
        public const string Author = "Author";
        public const string Availability = "Availability";
        public const string AvailabilityGroups = "AvailabilityGroups";
        public const string Calculation = "Calculation";
        public const string Calculations = "Calculations";
        /// <summary>
        /// Has the same text, "Scope", as the Scope member below, and CalculationType has the same
        /// text, "Type", as Type. Since lookups compare text, each pair of members matches exactly
        /// the same XML name and cannot be told apart at runtime.
        /// </summary>
        public const string CalculationScope = "Scope";
        public const string CalculationType = "Type";
        public const string Content = "Content";
        public const string CreatedDateTime = "CreatedDateTime";
        public const string Criteria = "Criteria";
        public const string CurrencyFormat = "CurrencyFormat";
        /// <summary>
        /// DataSource, DataSourceName, DataSourceSchema and DataSources are four separate strings.
        /// Because lookups compare exact text, using DataSource where DataSources is meant matches
        /// a different node.
        /// </summary>
        public const string DataSource = "DataSource";
        public const string DataSourceName = "DataSourceName";
        public const string DataSourceSchema = "DataSourceSchema";
        public const string DataSources = "DataSources";
        public const string DataType = "DataType";
        public const string UseFormat = "UseFormat";
        public const string InputType = "InputType";
        public const string LookupListName = "LookupListName";
        public const string EntitySource = "EntitySource";
        public const string EntityDefName = "EntityDefName";
        public const string QueryName = "QueryName";
        public const string ExecutionDataType = "ExecutionDataType";
        public const string Designer = "Designer";
        public const string Description = "Description";
        public const string Editor = "Editor";
        public const string EntityName = "EntityName";
        public const string EntityAttributeName = "EntityAttributeName";
        public const string Field = "Field";
        public const string Fields = "Fields";
        public const string Filters = "Filters";
        public const string GroupField = "GroupField";
        public const string Grouping = "Grouping";
        public const string Height = "Height";
        public const string HorizontalAlignment = "HorizontalAlignment";
        public const string HubDef = "HubDef";
        public const string Id = "Id";
        public const string IsAuthor = "IsAuthor";
        public const string ImageData = "ImageData";
        public const string Interactive = "Interactive";
        public const string Label = "Label";
        public const string LastModifiedDateTime = "LastModifiedDateTime";
        public const string Layout = "Layout";
        public const string AlnevanReport = "AlnevanReport";
        /// <summary>
        /// The four side members below hold only the bare side words "Bottom", "Left", "Right" and
        /// "Top", with no Margin prefix, so nothing in the strings themselves ties them to margins.
        /// </summary>
        public const string Margins = "Margins";
        public const string MarginBottom = "Bottom";
        public const string MarginLeft = "Left";
        public const string MarginRight = "Right";
        public const string MarginTop = "Top";
        public const string Name = "Name";
        public const string SourceReportName = "SourceReportName";
        public const string Orientation = "Orientation";
        public const string PaperSize = "PaperSize";
        public const string Parameter = "Parameter";
        public const string Parameters = "Parameters";
        public const string PartitionId = "PartitionId";
        public const string PartitionName = "PartitionName";
        public const string Permission = "Permission";
        public const string Ref = "Ref";
        public const string Report = "Report";
        public const string Reports = "Reports";
        public const string ReportImage = "ReportImage";
        public const string ReportImages = "ReportImages";
        public const string ReportSettings = "ReportSettings";
        public const string ReportFile = "ReportFile";
        public const string ReportTitle = "ReportTitle";
        /// <summary>
        /// Sort, Sorting and SortOrder are distinct names, and Sorts is a fourth one that sits
        /// further down the list. Search the whole class for an existing sort name before adding
        /// another.
        /// </summary>
        public const string Sort = "Sort";
        public const string Sorting = "Sorting";
        public const string SortOrder = "SortOrder";
        public const string SourceId = "SourceId";
        public const string CreatedById = "CreatedById";
        public const string StiSerializer = "StiSerializer";
        public const string Type = "Type";
        public const string SelectPath = "SelectPath";
        public const string Scope = "Scope";
        public const string StandardHeader = "StandardHeader";
        public const string StandardFooter = "StandardFooter";
        public const string ApplyDefaultStyles = "ApplyDefaultStyles";
        public const string UserCanEdit = "UserCanEdit";
        public const string UserCanDelete = "UserCanDelete";
        public const string VariableName = "VariableName";
        public const string Version = "Version";
        public const string VerticalAlignment = "VerticalAlignment";
        public const string Where = "Where";
        public const string Width = "Width";
        public const string IncludeHasEntities = "IncludeHasEntities";
        public const string Wizard = "Wizard";
        public const string DateFormatShort = "DateFormatShort";
        public const string DateFormatLong = "DateFormatLong";
        public const string TimeFormatShort = "TimeFormatShort";
        public const string TimeFormatLong = "TimeFormatLong";
        public const string Sorts = "Sorts";
        /// <summary>
        /// The text here is "EnableCsvDownload", while IReport names its property
        /// EnableCsvDataDownload, so the two do not match by text.
        /// </summary>
        public const string EnableXlsxDownload = "EnableXlsxDownload";
        public const string EnableCsvDownload = "EnableCsvDownload";
        public const string IncludeMediaImages = "IncludeMediaImages";
        /// <summary>
        /// ReportPartitionSelection and the five names after it are separate strings for including
        /// and excluding partitions. They have their own names for child partitions and for an
        /// indeterminate child state.
        /// </summary>
        public const string ReportPartitionSelection = "ReportPartitionSelection";
        public const string IncludePartitions = "IncludePartitions";
        public const string IncludeChildPartitions = "IncludeChildPartitions";
        public const string ExcludePartitions = "ExcludePartitions";
        public const string ExcludeChildPartitions = "ExcludeChildPartitions";
        public const string IndeterminateChildPartitions = "IndeterminateChildPartitions";
    }
}
