/*
 * Names for data source criteria, each value equal to its member name. Some texts, such as Page,
 * PageSize, Deleted, SelectMode and ChildPartitionMode, also exist in DataSourceXml as separate
 * constants.
 */
namespace alnevan.galnelio.data.loader
{
  public static class DataSourceCriteriaXml
  {
    public const string Criteria = "Criteria";
    /// <summary>
    /// Criterias is the plural spelling paired with Criteria.
    /// </summary>
    public const string Criterias = "Criterias";
    public const string Parameter = "Parameter";
    public const string Parameters = "Parameters";
    public const string DataField = "DataField";
    public const string DataFields = "DataFields";
    public const string Deleted = "Deleted";
    public const string Page = "Page";
    public const string PageSize = "PageSize";
    public const string IncludeColumnDefs = "IncludeColumnDefs";
    public const string IncludeEntityDefs = "IncludeEntityDefs";
    public const string IncludeLookups = "IncludeLookups";
    public const string PartitionId = "PartitionId";
    public const string PartitionName = "PartitionName";
    public const string SelectMode = "SelectMode";
    public const string ChildPartitionMode = "ChildPartitionMode";
    public const string AllowSelectTrimming = "AllowSelectTrimming";
    public const string IgnorePaging = "IgnorePaging";
    public const string RowOffset = "RowOffset";
    public const string ParameterEntitySet = "ParameterEntitySet";
    /// <summary>
    /// TaskShadowKeys and TaskShadowKey are a plural and singular pair of separate values.
    /// </summary>
    public const string TaskShadowKeys = "TaskShadowKeys";
    public const string TaskShadowKey = "TaskShadowKey";
    public const string Matches = "Matches";
  }
}
