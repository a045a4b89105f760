/*
 * App list name strings as constants, in mostly alphabetical order, covering permissions such as
 * AllowDelete and AllowRename, host domain fields, flags and exchange list closure fields; each
 * value equals its field name.
 */
namespace alnevan.galnelio.applist.loader
{
	public static class AppListXml
	{
		public const string AllowDelete = "AllowDelete";
		public const string AllowRename = "AllowRename";
		public const string AppList = "AppList";
		public const string AppLists = "AppLists";
		public const string AppName = "AppName";
		public const string AllowReorder = "AllowReorder";
		public const string CustomLabel = "CustomLabel";
		public const string CreatedDateTime = "CreatedDateTime";
		public const string DisplayOrder = "DisplayOrder";
		public const string DomainShareId = "DomainShareId";
		/// <summary>
		/// HostDomainPartitionId and HostPartitionId are distinct texts, because the second lacks
		/// the Domain word, so the two partition id names never match each other.
		/// </summary>
		public const string HostDomainKey = "HostDomainKey";
		public const string HostDomainLabel = "HostDomainLabel";
		public const string HostDomainPartitionId = "HostDomainPartitionId";
		public const string HostPartitionId = "HostPartitionId";
		public const string IsUserLicensedForSharing = "IsUserLicensedForSharing";
		public const string EntityType = "EntityType";
		public const string HostResource = "HostResource";
		public const string IsDefault = "IsDefault";
		public const string IsNew = "IsNew";
		public const string IsEnabled = "IsEnabled";
		public const string Key = "Key";
		public const string Label = "Label";
		public const string Name = "Name";
		public const string Type = "Type";
		/// <summary>
		/// This constant repeats the name of the ExchangeListType enum as plain text and does not
		/// follow a rename of that enum.
		/// </summary>
		public const string ExchangeListType = "ExchangeListType";
		public const string IsClosed = "IsClosed";
		public const string ClosedDateTime = "ClosedDateTime";
		public const string SourceAppList = "SourceAppList";
	}
}
