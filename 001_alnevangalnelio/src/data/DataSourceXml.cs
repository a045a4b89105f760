/*
 * Data source names as const strings. Most values equal their member names; the exceptions are
 * ParameterName, which shares the text Name, and the dotted Matches and Match values. Several
 * texts also appear in DataSourceCriteriaXml and DataSourceSelectAutoNumberXml as independent
 * constants.
 */
namespace alnevan.galnelio.data
{
  public static class DataSourceXml
  {
    public const string Ref = "Ref";
    public const string Access = "Access";
    /// <summary>
    /// After, Before, Between and the other comparison names below are only strings here; this
    /// class gives them no behaviour.
    /// </summary>
    public const string After = "After";
    public const string Alias = "Alias";
    public const string And = "And";
    public const string Ascending = "Ascending";
    public const string Attribute = "Attribute";
    public const string Before = "Before";
    public const string BeginDateTime = "BeginDateTime";
    public const string Between = "Between";
    public const string ChildPartitionMode = "ChildPartitionMode";
    public const string Contains = "Contains";
    public const string ConvertToQuery = "ConvertToQuery";
    public const string CopyMode = "CopyMode";
    public const string DataSource = "DataSource";
    public const string DataSources = "DataSources";
    public const string LoadDefaultsWithContext = "LoadDefaultsWithContext";
    public const string ReportableDataSource = "ReportableDataSource";
    public const string ReportableDataSources = "ReportableDataSources";
    public const string DatabaseAccount = "DatabaseAccount";
    public const string DatabaseType = "DatabaseType";
    public const string DataFunction = "DataFunction";
    public const string DataFunctionParameters = "DataFunctionParameters";
    public const string DataType = "DataType";
    public const string Default = "Default";
    public const string DefaultMode = "DefaultMode";
    public const string Deleted = "Deleted";
    public const string Descending = "Descending";
    public const string DoesNotContain = "DoesNotContain";
    public const string DoesNotEqual = "DoesNotEqual";
    public const string DomainScope = "DomainScope";
    public const string EndDateTime = "EndDateTime";
    public const string Entity = "Entity";
    public const string EntityDef = "EntityDef";
    public const string EntityDefDependencies = "EntityDefDependencies";
    public const string EntityFilter = "EntityFilter";
    public const string From = "From";
    public const string Get = "Get";
    public const string GetResults = "GetResults";
    public const string HostScript = "HostScript";
    public const string In = "In";
    public const string IncludeColumnDefs = "IncludeColumnDefs";
    public const string IncludeEntityDefs = "IncludeEntityDefs";
    public const string IncludeLookups = "IncludeLookups";
    public const string IsEmpty = "IsEmpty";
    public const string IsNotEmpty = "IsNotEmpty";
    /// <summary>
    /// The new modifier lets this constant hide the static object.Equals method that every class
    /// inherits. Through DataSourceXml.Equals the name yields the string, so the two-argument
    /// method must then be called through the object type name.
    /// </summary>
    public new const string Equals = "Equals";
    public const string IsGreaterThan = "IsGreaterThan";
    public const string IsLessThan = "IsLessThan";
    public const string KeyOnly = "KeyOnly";
    public const string ListMode = "ListMode";
    public const string LineageEntityDef = "LineageEntityDef";
    public const string LinkedEntityDef = "LinkedEntityDef";
    public const string LookupList = "LookupList";
    public const string Name = "Name";
    public const string Direction = "Direction";
    public const string NotificationEntityDefs = "NotificationEntityDefs";
    public const string On = "On";
    public const string Or = "Or";
    public const string Order = "Order";
    public const string Page = "Page";
    public const string PageSize = "PageSize";
    public const string Parameter = "Parameter";
    /// <summary>
    /// ParameterName and Name are separate members that both yield Name, so comparing against
    /// either matches the same text.
    /// </summary>
    public const string ParameterName = "Name";
    public const string Query = "Query";
    public const string Parameters = "Parameters";
    public const string PartitionScope = "PartitionScope";
    public const string SaveMode = "SaveMode";
    public const string PlatformScript = "PlatformScript";
    public const string Select = "Select";
    public const string SelectMode = "SelectMode";
    public const string StartsWith = "StartsWith";
    public const string Type = "Type";
    public const string Where = "Where";
    public const string Permission = "Permission";
    public const string Description = "Description";
    public const string Label = "Label";
    public const string Version = "Version";
    public const string Source = "Source";
    public const string SourceField = "SourceField";
    public const string SourcePath = "SourcePath";
    public const string MaxLevel = "MaxLevel";
    /// <summary>
    /// The Matches value carries a DataSource. prefix, so it differs from
    /// DataSourceCriteriaXml.Matches, which is the plain word.
    /// </summary>
    public const string Matches = "DataSource.Matches";
    public const string WorkflowContextMode = "WorkflowContextMode";
    /// <summary>
    /// The four Match values put a dot between Match and the part name, while the member names join
    /// them without one.
    /// </summary>
    public const string MatchFrom = "Match.From";
    public const string MatchTo = "Match.To";
    public const string MatchEntityDef = "Match.EntityDef";
    public const string MatchPartition = "Match.Partition";
    /// <summary>
    /// These last five texts match constants of the same names in DataSourceSelectAutoNumberXml;
    /// the singular DependencySelectPath exists only there.
    /// </summary>
    public const string AutoNumber = "AutoNumber";
    public const string DataSourceName = "DataSourceName";
    public const string DataSourceSelectAutoNumber = "DataSourceSelectAutoNumber";
    public const string DependencySelectPaths = "DependencySelectPaths";
    public const string FullSelectPath = "FullSelectPath";
  }
}
