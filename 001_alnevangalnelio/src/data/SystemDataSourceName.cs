/*
 * Fixed names of system data sources. Every value has exactly two parts joined by one dot. The
 * second part carries the shared prefix in the first eight entries but not from GroupListData
 * onward.
 */
namespace alnevan.galnelio.data
{
  public static class SystemDataSourceName
  {
    public const string CompanyListData = "alnevan_CompanyManager.alnevan_CompanyListData";
    public const string DomainUserData = "alnevan_UserManagement.alnevan_DomainUserData";
    public const string DomainSettingsData = "alnevan_DomainSettings.alnevan_DomainSettingsData";
    public const string DomainTimeZoneSettingsData = "alnevan_DomainTimeZone.alnevan_DomainTimeZoneSettingsData";
    /// <summary>
    /// DomainSettingsData and DomainAccessLevelSettingsData share the same first part and differ
    /// only after the dot.
    /// </summary>
    public const string DomainAccessLevelSettingsData = "alnevan_DomainSettings.alnevan_DomainAccessLevelSettingsData";
    public const string AppListData = "alnevan_Core.alnevan_AppListData";
    public const string LookupListValueData = "alnevan_Core.alnevan_LookupListValueData";
    public const string OpenItemsDataSourceName = "alnevan_MyWorkspace.alnevan_OpenItemsData";
    public const string GroupListData = "alnevan_GroupManagement.GroupListData";
    public const string WorkflowTaskData = "alnevan_Workflow.WorkflowTaskItemData";
    /// <summary>
    /// The five file manager names share one first part and differ only in the text after the dot.
    /// </summary>
    public const string FileManagerFileListData = "alnevan_FileManager.FileListData";
    public const string FileManagerFileFolderListData = "alnevan_FileManager.FileFolderListData";
    public const string FileManagerFileConflictData = "alnevan_FileManager.FileConflictData";
    public const string FileManagerFileData = "alnevan_FileManager.FileData";
    public const string FileManagerFolderListData = "alnevan_FileManager.FolderListData";
    public const string ReferenceTypeData = "alnevan_Reference.ReferenceTypeLookup";
    public const string SegmentConfigurationData = "alnevan_WorkBreakdown.SegmentConfigurationData";
    public const string CostItemConfigurationData = "alnevan_Cost.ConfigurationData";

    /// <summary>
    /// The value is split across two source lines but is still a single constant string.
    /// </summary>
    public const string CalculationTemplateConfigurationData =
      "alnevan_Cost.CalculationTemplateConfigurationData";

    public const string SearchDataSource = "alnevan_Search.SearchDataSource";
  }
}
