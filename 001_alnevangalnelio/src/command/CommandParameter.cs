/*
 * Names the keys under which values are passed into command handlers, and each constant's value
 * equals its own name. Because they are const, their text is copied into every calling assembly at
 * build time, so changing a value means rebuilding those callers too. Several keys share text with
 * constants elsewhere, such as PartitionId with kXml and PartitionConfigurationCommandParameter,
 * so a value stored under one is found under the other.
 */
using System;

namespace alnevan.galnelio.command
{
	/// <summary>
	/// Common parameter names used for passing values into command handler.
	/// </summary>
	public static class CommandParameter
	{
		public const string Action = "Action";
		public const string AdditionalCriteria = "AdditionalCriteria";
		public const string AdditionalEntityId = "AdditionalEntityId";
		public const string AllowActivateWithInactives = "AllowActivateWithInactives";
		/// <summary>
		/// AppName equals ConfigEntityConfigurationXml.AppName, and EntityDefName below equals its
		/// EntityDefName, so the strings line up across the two.
		/// </summary>
		public const string AppName = "AppName";
		public const string AppViewName = "AppViewName";
		public const string AppViewScope = "AppViewScope";
		public const string AttributeName = "AttributeName";
		/// <summary>
		/// BatchDomainKey and BatchId are separate keys; FileBatchDomainKey, FileBatchId and
		/// DataFileBatchId further down are distinct keys again.
		/// </summary>
		public const string BatchDomainKey = "BatchDomainKey";
		public const string BatchId = "BatchId";
		public const string CommunityKey = "CommunityKey";
		public const string CompositeParentEntityId = "CompositeParentEntityId";
		public const string CompositeRenderWait = "CompositeRenderWait";
		public const string CurrentFilesOnly = "CurrentFilesOnly";
		public const string DataEntityId = "DataEntityId";
		public const string DataFileBatchId = "DataFileBatchId";
		public const string DataSourceName = "DataSourceName";
		public const string DataSourceReportFileName = "DataSourceReportFileName";
		public const string DeactivateReferenceLinks = "DeactivateReferenceLinks";
		/// <summary>
		/// DisableActions and DisableCommands are two independent keys, not one setting under two
		/// names.
		/// </summary>
		public const string DisableActions = "DisableActions";
		public const string DisableCommands = "DisableCommands";		
		/// <summary>
		/// DomainKey, DomainShareId, DomainType and DomainUserId are each their own key; none is
		/// derived from another.
		/// </summary>
		public const string DomainKey = "DomainKey";
		public const string DomainShareId = "DomainShareId";
		public const string DomainType = "DomainType";
		public const string DomainUserId = "DomainUserId";		
		public const string DownloadType = "DownloadType";
		public const string EntitiesId = "EntitiesId";
		public const string EntityCommunityKey = "EntityCommunityKey";
		public const string EntityDataType = "EntityDataType";
		public const string EntityDef = "EntityDef";
		public const string EntityDefaultContext = "EntityDefaultContext";
		/// <summary>
		/// EntityDefId and EntityDefName are distinct keys, and EntityDef above is a third.
		/// </summary>
		public const string EntityDefId = "EntityDefId";
		public const string EntityDefName = "EntityDefName";
		/// <summary>
		/// Entity keys differ by suffix: EntityId, EntityKey, EntityInstanceId and
		/// EntityReferenceKey are four separate parameters.
		/// </summary>
		public const string EntityId = "EntityId";
		public const string EntityIdList = "EntityIdList";
		public const string EntityInstance = "EntityInstance";
		public const string EntityInstanceId = "EntityInstanceId";
		public const string EntityKey = "EntityKey";
		public const string EntityLabel = "EntityLabel";
		public const string EntityPartitionId = "EntityPartitionId";
		public const string EntityParameterName = "EntityParameterName";
		public const string EntityReferenceKey = "EntityReferenceKey";
		public const string EntityView = "EntityView";
		public const string ExcludeNameList = "ExcludeNameList";
		public const string FileBatchDomainKey = "FileBatchDomainKey";
		public const string FileBatchId = "FileBatchId";
		public const string FileBatchPath = "FileBatchPath";
		public const string FileName = "FileName";
		public const string FileFilter = "FileFilter";
		public const string ForceCompositeRender = "ForceCompositeRender";
		/// <summary>
		/// The four Format keys carry long and short date and time formats as separate entries.
		/// </summary>
		public const string FormatDateLong = "FormatDateLong";
		public const string FormatDateShort = "FormatDateShort";
		public const string FormatTimeLong = "FormatTimeLong";
		public const string FormatTimeShort = "FormatTimeShort";
		public const string GetAttachedFiles = "GetAttachedFiles";
		public const string GetPortableViewFile = "GetPortableViewFile";
		public const string GroupId = "GroupId";
		public const string HubDef = "HubDef";
		public const string HubPath = "HubPath";
		public const string ImportDef = "ImportDef";
		public const string IncludeConfigurations = "IncludeConfigurations";
		public const string IncludeExistingPartitionDataCheck = "IncludeExistingPartitionDataCheck";
		public const string IncludeFiles = "IncludeFiles";
		public const string IncludeFolders = "IncludeFolders";
		public const string IncludeGroups = "IncludeGroups";
		public const string IncludeLinkedEntities = "IncludeLinkedEntities";
		public const string IncludeOnlyNameList = "IncludeOnlyNameList";
		public const string IncludeLookupLists = "IncludeLookupLists";
		public const string IncludeReferences = "IncludeReferences";
		public const string IsActive = "IsActive";
		/// <summary>
		/// IsLogView, IsXtraReport and IsStaticAppReport are three independent keys.
		/// </summary>
		public const string IsLogView = "IsLogView";
		public const string IsXtraReport = "IsXtraReport";		
		public const string IsStaticAppReport = "IsStaticAppReport";
		/// <summary>
		/// AlnevanFile and AlnevanPersonTaskId sit out of alphabetical order among the L keys;
		/// order here has no effect on lookup.
		/// </summary>
		public const string AlnevanFile = "AlnevanFile";
		public const string AlnevanPersonTaskId = "AlnevanPersonTaskId";
		public const string LoadMessageDefaultsId = "LoadMessageDefaultsId";
		public const string LoadTokens = "LoadTokens";
		public const string LockKey = "LockKey";
		public const string LogDataRequestEvent = "LogDataRequestEvent";
		/// <summary>
		/// Name has the same text as kXml.ElementName and CapabilityXml.Name, so these constants
		/// are interchangeable as strings.
		/// </summary>
		public const string Name = "Name";
		public const string OnlyLastChanges = "OnlyLastChanges";
		public const string Parameters = "Parameters";
		/// <summary>
		/// PartitionId is singular and PartitionIds plural; they are distinct keys.
		/// </summary>
		public const string PartitionId = "PartitionId";
		public const string PartitionIds = "PartitionIds";
		public const string PortableViewUsage = "PortableViewUsage";
		public const string Recipient = "Recipient";
		/// <summary>
		/// The Report keys cover name, content, culture, filter and history details as separate
		/// entries.
		/// </summary>
		public const string ReportName = "ReportName";
		public const string ReportPreviewXml = "ReportPreviewXml";
		public const string ReportCultureCode = "ReportCultureCode";
		public const string ReportXml = "ReportXml";
		public const string ReportFilter = "ReportFilter";
		public const string ReportHistoryAppName = "ReportHistoryAppName";
		public const string ReportHistoryTitle = "ReportHistoryTitle";
		public const string ReportHistoryEditor = "ReportHistoryEditor";
		/// <summary>
		/// RequireCompositeCurrent joins CompositeParentEntityId, CompositeRenderWait and
		/// ForceCompositeRender as the four Composite keys, spread out by alphabet.
		/// </summary>
		public const string RequireCompositeCurrent = "RequireCompositeCurrent";
		public const string SourceApp = "SourceApp";
		public const string SourceDataSource = "SourceDataSource";
		public const string SourceEntitySet = "SourceEntitySet";
		public const string SourceLabel = "SourceLabel";
		public const string SuppressScriptExecution = "SuppressScriptExecution";
		public const string TargetEntityDefName = "TargetEntityDefName";
		public const string TargetPartitionId = "TargetPartitionId";
		public const string TargetPartitionName = "TargetPartitionName";
		public const string TemplateContainerEntityId = "TemplateContainerEntityId";
		public const string TemplateEntityId = "TemplateEntityId";
		public const string UserKey = "UserKey";		
		public const string View = "View";
		public const string WorkflowName = "WorkflowName";

		// Message
		public const string IsMessageSend = "IsMessageSend";
		/// <summary>
		/// Partition include and exclude keys come in direct and child forms, four keys in all.
		/// </summary>
		public const string IncludePartitionIds = "IncludePartitionIds";
		public const string IncludeChildPartitionIds = "IncludeChildPartitionIds";
		public const string ExcludePartitionIds = "ExcludePartitionIds";
		public const string ExcludeChildPartitionIds = "ExcludeChildPartitionIds";
	}
}
