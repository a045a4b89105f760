/*
 * String constants for configuration names, gathered in one static class so other code can use a
 * member instead of a literal. Most values equal their member names, but some do not, such as
 * WorkflowDefinitions, TriggerActionType and most of the Notification members. Every member is a
 * const, so the compiler copies each value into any assembly that reads it. A changed value
 * therefore reaches those callers only after they are rebuilt.
 */
namespace alnevan.galnelio.configuration.loader
{
  /// <summary>
  /// Being static, the class cannot be created and holds no state; its members are compile-time
  /// string values only.
  /// </summary>
  public static class ConfigurationXml
  {
    public const string AllowRootItems = "AllowRootItems";
    /// <summary>
    /// Singular and plural forms are separate constants, as with AppConfiguration and
    /// AppConfigurations here. The plural is not derived from the singular, so renaming one leaves
    /// the other as it is.
    /// </summary>
    public const string AppConfiguration = "AppConfiguration";
    public const string AppConfigurations = "AppConfigurations";
    public const string AppName = "AppName";
    public const string ArchivingConfiguration = "ArchivingConfiguration";
    public const string ArchivingConfigurations = "ArchivingConfigurations";
    /// <summary>
    /// AttributeConfiguration and AttributeConfigurations are distinct from AttributeConfigs and
    /// Attributes further down. All four values differ, so they cannot stand in for one another.
    /// </summary>
    public const string AttributeConfiguration = "AttributeConfiguration";
    public const string AttributeConfigurations = "AttributeConfigurations";
    /// <summary>
    /// The same BoxConfiguration text is also defined in PartitionConfigurationXml. The two
    /// constants are independent, and changing one does not change the other.
    /// </summary>
    public const string BoxConfiguration = "BoxConfiguration";
    public const string BoxConfigurations = "BoxConfigurations";
    /// <summary>
    /// StampConfigurations has no singular partner in this class, unlike most configuration names
    /// here.
    /// </summary>
    public const string StampConfigurations = "StampConfigurations";
    public const string Tokens = "Tokens";
    public const string Token = "Token";
    public const string AttributeConfigs = "AttributeConfigs";
    public const string Attributes = "Attributes";
    public const string DataLoadSettings = "DataLoadSettings";
    public const string ConfigEntity = "ConfigEntity";
    public const string ConfigEntities = "ConfigEntities";
    public const string DataSources = "DataSources";
    public const string DataSource = "DataSource";
    public const string ExchangeSettings = "ExchangeSettings";
    public const string DataSourceFieldName = "DataSourceFieldName";
    public const string FilterParameter = "FilterParameter";
    public const string CountDataSource = "CountDataSource";
    public const string CountryLabel = "CountryLabel";
    public const string CountType = "CountType";
    public const string CultureCode = "CultureCode";
    public const string CurrencyLabel = "CurrencyLabel";
    public const string FilterColumn = "FilterColumn";
    public const string ExchangeEnabled = "ExchangeEnabled";
    public const string FilterColumns = "FilterColumns";
    public const string Filters = "Filters";
    public const string DisplayAppImportsConfiguration = "DisplayAppImportsConfiguration";
    /// <summary>
    /// The Hide constants are seven separate values next to DisplayAppImportsConfiguration. No
    /// shared constant builds them, so each must be spelled in full.
    /// </summary>
    public const string HideGeneralConfiguration = "HideGeneralConfiguration";
    public const string HideAutoNumberConfiguration = "HideAutoNumberConfiguration";
    public const string HideWorkflowConfiguration = "HideWorkflowConfiguration";
    public const string HideHubConfiguration = "HideHubConfiguration";
    public const string HideMediaConfiguration = "HideMediaConfiguration";
    public const string HideTextExtraction = "HideTextExtraction";
    public const string HideFieldConfiguration = "HideFieldConfiguration";
    public const string HasSorts = "HasSorts";
    public const string IsArchived = "IsArchived";
    public const string LastIntake = "LastIntake";
    /// <summary>
    /// WeatherConfiguration repeats the value of PartitionConfigurationXml.WeatherConfiguration,
    /// while the plural on the next line is defined only here.
    /// </summary>
    public const string WeatherConfiguration = "WeatherConfiguration";
    public const string WeatherConfigurations = "WeatherConfigurations";
    public const string CustomCountDataSource = "CustomCountDataSource";
    public const string DataType = "DataType";
    public const string DataViewConfiguration = "DataViewConfiguration";
    /// <summary>
    /// DefaultView and DefaultDataView are two different values. Likewise DefaultList,
    /// DefaultWorkflow and DefaultEntityDefWorkflow further down are unrelated constants.
    /// </summary>
    public const string DefaultView = "DefaultView";
    public const string DefaultDataView = "DefaultDataView";
    public const string DefaultValue = "DefaultValue";
    public const string DefaultList = "DefaultList";
    public const string DefaultWorkflow = "DefaultWorkflow";
    public const string Description = "Description";
    public const string DisplayName = "DisplayName";
    public const string IsDisplayNameEnabled = "IsDisplayNameEnabled";
    public const string DisplayAttribute = "DisplayAttribute";
    public const string OneToMany = "OneToMany";
    /// <summary>
    /// DisplayNameRaw sits beside DisplayName as its own value, and ItemDisplayName and
    /// ItemDisplayNameRaw below follow the same pairing.
    /// </summary>
    public const string DisplayNameRaw = "DisplayNameRaw";
    public const string DisplayGroupSeparator = "DisplayGroupSeparator";
    public const string DisplaySymbol = "DisplaySymbol";
    public const string DisplayType = "DisplayType";
    public const string EndDateExists = "EndDateExists";
    public const string EntityConfiguration = "EntityConfiguration";
    public const string EntityConfigurations = "EntityConfigurations";
    public const string EntityDefAttributeName = "EntityDefAttributeName";
    public const string EntityDefName = "EntityDefName";
    public const string EntityInstanceId = "EntityInstanceId";
    public const string Frequency = "Frequency";
    public const string IsConfigurable = "IsConfigurable";
    public const string IsDefaultSetting = "IsDefaultSetting";
    public const string IsEnabled = "IsEnabled";
    public const string ISOMinorUnit = "ISOMinorUnit";
    public const string ISONumericCode = "ISONumericCode";
    public const string IsRequired = "IsRequired";
    public const string IsMultiLineInConfig = "IsMultiLineInConfig";
    public const string IsXMLValue = "IsXMLValue";
    public const string IsUniqueInHierarchy = "IsUniqueInHierarchy";
    public const string ItemCount = "ItemCount";
    public const string ItemDisplayName = "ItemDisplayName";
    public const string ItemDisplayNameRaw = "ItemDisplayNameRaw";
    /// <summary>
    /// Key, Label and Value are short, generic texts that other classes in this document also
    /// define, such as ContactXml.Key, CultureListXml.Label and WorkBreakdownDetailXml.Value.
    /// </summary>
    public const string Key = "Key";
    public const string Label = "Label";
    public const string Value = "Value";
    public const string LinkedEntityDefName = "LinkedEntityDefName";
    public const string ListName = "ListName";
    public const string ListVisibility = "ListVisibility";
    public const string ExportImportConfiguration = "ExportImportConfiguration";
    public const string LookupListId = "LookupListId";
    public const string LookupListName = "LookupListName";
    public const string MaxLength = "MaxLength";
    public const string Menu = "Menu";
    /// <summary>
    /// RestrictToGroups and RestrictToGroupsSet differ only by the trailing word and are separate
    /// values.
    /// </summary>
    public const string RestrictToGroups = "RestrictToGroups";
    public const string RestrictToGroupsSet = "RestrictToGroupsSet";
    public const string WorkflowConfiguration = "WorkflowConfiguration";
    /// <summary>
    /// Here the member name and the value differ: WorkflowDefinitions holds the shorter
    /// WorkflowDefs, so any text match must use the shorter form.
    /// </summary>
    public const string WorkflowDefinitions = "WorkflowDefs";
    public const string WorkflowDefName = "WorkflowDefName";
    public const string WorkflowActionToExecute = "WorkflowActionToExecute";

    /// <summary>
    /// The members from here through NotificationTargetFileLink carry a Notification prefix in
    /// code, but many values drop it. For example, NotificationEntityId yields EntityId, the same
    /// text as EntityXml.EntityId, and NotificationCompanyName yields the same CompanyName as
    /// ContactXml. A few, such as NotificationConfiguration, keep the prefix.
    /// </summary>
    public const string NotificationEntityId = "EntityId";
    public const string NotificationMemberType = "MemberType";
    public const string NotificationContactKey = "ContactKey";
    public const string NotificationContactName = "ContactName";
    public const string NotificationContactEmail = "ContactEmail";
    public const string NotificationGroupName = "GroupName";
    public const string NotificationGroupDomainKey = "GroupDomainKey";
    public const string NotificationGroupLabel = "GroupLabel";
    public const string NotificationGroupPartitionId = "GroupPartitionId";
    public const string NotificationOperations = "Operations";
    public const string NotificationConfiguration = "NotificationConfiguration";
    public const string NotificationConfigurations = "NotificationConfigurations";
    /// <summary>
    /// NotificationConfigurationItem and its plural yield NotificationItem and NotificationItems,
    /// shortened forms that do not match the member names.
    /// </summary>
    public const string NotificationConfigurationItem = "NotificationItem";
    public const string NotificationConfigurationItems = "NotificationItems";
    public const string NotificationMessageConfigurations = "NotificationMessageConfigurations";
    /// <summary>
    /// The singular yields NotificationMessage, while the plural above keeps the full
    /// NotificationMessageConfigurations, so the plural value is not the singular value plus an s.
    /// </summary>
    public const string NotificationMessageConfiguration = "NotificationMessage";
    /// <summary>
    /// Body and Subject are the plain values behind the message members; the multi-file-upload pair
    /// below has its own distinct text.
    /// </summary>
    public const string NotificationMessageBody = "Body";
    public const string NotificationMessageSubject = "Subject";
    public const string NotificationTargetEntityId = "TargetEntityId";
    public const string NotificationTargetLabel = "TargetLabel";
    public const string NotificationNavigateLink = "NavigateLink";
    public const string NotificationPartitionLabel = "PartitionLabel";
    public const string NotificationPartitionPath = "PartitionPath";
    public const string NotificationUserComments = "UserComments";
    public const string NotificationNewLine = "NewLine";
    public const string NotificationContributorName = "ContributorName";
    public const string NotificationProjectName = "ProjectName";
    public const string NotificationProjectNumber = "ProjectNumber";
    public const string NotificationCompanyName = "CompanyName";
    /// <summary>
    /// PreviousPartitionPath and PreviousPartitionName sit beside PartitionPath and PartitionLabel
    /// above; this group has no plain PartitionName constant.
    /// </summary>
    public const string NotificationPreviousPartitionPath = "PreviousPartitionPath";
    public const string NotificationPreviousPartitionName = "PreviousPartitionName";
    public const string NotificationMultiFileUploadBody = "MultiFileUploadBody";
    public const string NotificationMultiFileUploadSubject = "MultiFileUploadSubject";
    public const string NotificationUploadedFileLinks = "UploadedFileLinks";
    public const string NotificationTargetFileLink = "TargetFileLink";

    public const string NotMetMessage = "NotMetMessage";
    public const string NumberConfiguration = "NumberConfiguration";
    public const string NumberConfigurations = "NumberConfigurations";
    /// <summary>
    /// PartitionId carries the same text as the PartitionId constants in several other classes
    /// here, such as EntityXml and DataSourceCriteriaXml.
    /// </summary>
    public const string PartitionId = "PartitionId";
    public const string PostalCode = "PostalCode";
    public const string CountryCode = "CountryCode";
    public const string Precision = "Precision";
    public const string ReportConfiguration = "ReportConfiguration";
    public const string ReportConfigurations = "ReportConfigurations";
    public const string ReportWizardConfiguration = "ReportWizardConfiguration";
    public const string ReportWizardConfigurations = "ReportWizardConfigurations";
    public const string AliasRootEntityDef = "AliasRootEntityDef";
    public const string SharingConfiguration = "SharingConfiguration";
    public const string SharingConfigurations = "SharingConfigurations";
    public const string Scale = "Scale";
    public const string Symbol = "Symbol";
    /// <summary>
    /// Type has the same text as DataSourceXml.Type, and Where further down matches
    /// DataSourceXml.Where.
    /// </summary>
    public const string Type = "Type";
    public const string TypeLabel = "TypeLabel";
    public const string WorkflowTrigger = "WorkflowTrigger";
    public const string WorkflowTriggers = "WorkflowTriggers";
    public const string DefaultEntityDefWorkflow = "DefaultEntityDefWorkflow";
    public const string DefaultEntityDefWorkflows = "DefaultEntityDefWorkflows";

    public const string Where = "Where";
    public const string WorkflowName = "WorkflowName";
    public const string WorkflowStepName = "WorkflowStepName";
    public const string TriggerType = "TriggerType";
    /// <summary>
    /// TriggerActionType yields TriggerAction without the Type suffix, unlike TriggerType above it,
    /// whose value matches its name.
    /// </summary>
    public const string TriggerActionType = "TriggerAction";
    public const string Name = "Name";
    public const string Schedule = "Schedule";
    /// <summary>
    /// The schedule names, from Schedule through Periodicity, are plain values equal to their
    /// member names.
    /// </summary>
    public const string WeatherCollectionSchedule = "WeatherCollectionSchedule";
    public const string WeatherCollectionSchedules = "WeatherCollectionSchedules";
    public const string ScheduleType = "ScheduleType";
    public const string CaptureEnd = "CaptureEnd";
    public const string DailyStartTime = "DailyStartTime";
    public const string DailyEndTime = "DailyEndTime";
    public const string TimeZoneId = "TimeZoneId";
    public const string Periodicity = "Periodicity";
    

    public const string PartitionDataExists = "PartitionDataExists";
    public const string ChildPartitionDataExists = "ChildPartitionDataExists";
    public const string CurrentPartitionDataExists = "CurrentPartitionDataExists";
    /// <summary>
    /// The Box sync names are separate from BoxConfiguration near the top and share only the Box
    /// prefix in their values.
    /// </summary>
    public const string BoxSyncEnabled = "BoxSyncEnabled";
    public const string IsBoxInstalled = "IsBoxInstalled";
    public const string BoxSyncAccount = "BoxSyncAccount";
    public const string BoxSyncAccountId = "BoxSyncAccountId";
    public const string BoxSyncAccountDomainKey = "BoxSyncAccountDomainKey";
    public const string BoxFolderId = "BoxFolderId";

    public const string IgnorePartition = "IgnorePartition";

    /// <summary>
    /// DomainAllowsAnonymousFileAccess is its own value, not built from the other
    /// anonymous-file-access names.
    /// </summary>
    public const string AllowAnonymousFileAccess = "AllowAnonymousFileAccess";
    public const string AnonymousFileExpiration = "AnonymousFileExpiration";
    public const string AutoExpireOnUpdate = "AutoExpireOnUpdate";
    public const string DomainAllowsAnonymousFileAccess = "DomainAllowsAnonymousFileAccess";
  }
}
