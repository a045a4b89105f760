/*
 * Holds the xml names for entity data: keys, instances, attributes, history values, actions,
 * menus, workflow contexts, external references and change lists. As const fields, the values are
 * compiled into each caller, so changing one means rebuilding the code that uses it. Some field
 * names differ from their values, so lookups go by the value.
 */
namespace alnevan.galnelio.entity.loader
{
	#region EntityXml

	/// <summary>
	/// Provides the xml names used for converting to 
	/// <see cref="alnevan.galnelio.entity.data.Entity">data</see> 
	/// and <see cref="alnevan.galnelio.entity.EntityDef">def</see> objects from xml.  
	/// </summary>
	public static class EntityXml
	{

		#region FIELDS

		/// <summary>
		/// Action and Operation are single words that also appear in EntityDefXml and
		/// EntityHistoryXml.
		/// </summary>
		public const string Action = "Action";
		public const string AppId = "AppId";
        public const string AppName = "AppName";
        public const string Attribute = "Attribute";
		public const string Attributes = "Attributes";
		public const string AttributeTemplate = "AttributeTemplate";
		public const string AttributeTemplates = "AttributeTemplates";
		/// <summary>
		/// ChangeDetails and ChangesDetails differ only by the s after Change, and they are two
		/// different names.
		/// </summary>
		public const string ChangeDetails = "ChangeDetails";
		public const string ChangesDetails = "ChangesDetails";
		public const string CommunityKey = "CommunityKey";
        public const string IsInSyncWithCommunity = "IsInSyncWithCommunity";
		public const string IsDomainAdmin = "IsDomainAdmin";
        public const string IsPublished = "IsPublished";
		public const string Confirmation = "Confirmation";
		/// <summary>
		/// CreatedDate and CreatedDateTime are distinct strings.
		/// </summary>
		public const string CreatedDate = "CreatedDate";
		public const string CreatedDateTime = "CreatedDateTime";
		/// <summary>
		/// CreatedDomainUserId and CreatedDomainUserLabel appear in EntityHistoryXml with the same
		/// values.
		/// </summary>
		public const string CreatedDomainUserId = "CreatedDomainUserId";
		public const string CreatedDomainUserLabel = "CreatedDomainUserLabel";
		public const string DataSource = "DataSource";
		public const string DataType = "DataType";
		public const string DefaultEntity = "DefaultEntity";
		public const string DefaultEntities = "DefaultEntities";
		public const string DefaultEntitySetting = "DefaultEntitySetting";
		public const string DefaultEntitySettings = "DefaultEntitySettings";
		public const string DetailDataSource = "DetailDataSource";
		public const string DetailLabel = "DetailLabel";
		public const string DomainId = "DomainId";
		public const string DomainPartitionId = "DomainPartitionId";
		public const string Entity = "Entity";
		public const string Entities = "Entities";
		/// <summary>
		/// EntityKey and Key both hold "Key", so either field yields the same name; EntitiesKeys
		/// holds the plural "Keys".
		/// </summary>
		public const string EntityKey = "Key";
		public const string EntitiesKeys = "Keys";
		/// <summary>
		/// EntityAction, EntityActionList and EntityActionLists go from item to list to list of
		/// lists.
		/// </summary>
		public const string EntityAction = "EntityAction";
		public const string EntityActionList = "EntityActionList";
		public const string EntityActionLists = "EntityActionLists";
		public const string EntityConfig = "EntityConfig";
		public const string EntityConfigs = "EntityConfigs";
		/// <summary>
		/// EntityDef has the same value as EntityDefXml.EntityDef.
		/// </summary>
		public const string EntityDef = "EntityDef";
		public const string EntityDefId = "EntityDefId";
		public const string EntityDefLabel = "EntityDefLabel";
		public const string EntityHistory = "EntityHistory";
		public const string EntityId = "EntityId";
		public const string EntityIdList = "EntityIdList";
		public const string EntityInstance = "EntityInstance";
		public const string EntityInstanceId = "EntityInstanceId";
		public const string EntityType = "EntityType";
		public const string ExternalRefs = "ExternalRefs";
		public const string ExternalRef = "ExternalRef";
		public const string HasPermission = "HasPermission";
		public const string Id = "Id";
		public const string Instance = "Instance";
		public const string InstanceId = "InstanceId";
		public const string Key = "Key";
		public const string Label = "Label";
		/// <summary>
		/// LatestEntityInstance, PreviousEntityInstance, NewValue and PreviousValue repeat
		/// EntityHistoryXml's values, so both classes yield the same strings.
		/// </summary>
		public const string LatestEntityInstance = "LatestEntityInstance";
		public const string LongLabel = "LongLabel";
		public const string Lookup = "Lookup";
		public const string MenuItem = "MenuItem";
		public const string Menu = "Menu";
		public const string Name = "Name";
		public const string NewValue = "NewValue";
		public const string Operation = "Operation";
		public const string ParentPartitionPath = "ParentPartitionPath";
		public const string PartitionId = "PartitionId";
		public const string PartitionName = "PartitionName";
		public const string PartitionPath = "PartitionPath";
		public const string PreviousEntityInstance = "PreviousEntityInstance";
		public const string PreviousValue = "PreviousValue";
		public const string Recipient = "Recipient";
		public const string ShortLabel = "ShortLabel";
		public const string SourceApp = "SourceApp";
		public const string Text = "Text";
		/// <summary>
		/// View has the same value as EntityViewXml.View.
		/// </summary>
		public const string View = "View";
		public const string WorkflowContext = "WorkflowContext";
		public const string WorkflowContexts = "WorkflowContexts";
		/// <summary>
		/// EntitySet repeats EntitySetXml.EntitySet.
		/// </summary>
		public const string EntitySet = "EntitySet";
		/// <summary>
		/// The change list fields use short verb values: AddedList is "Add", RemovedList is
		/// "Remove" and UpdatedList is "Update".
		/// </summary>
		public const string AddedList = "Add";
        public const string RemovedList = "Remove";
        public const string UpdatedList = "Update";

		#endregion FIELDS
	}

	#endregion EntityXml
}
