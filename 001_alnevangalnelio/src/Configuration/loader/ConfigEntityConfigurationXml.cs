/*
 * Element and attribute names for reading config entity definitions from XML, with each constant
 * holding exactly its own name as text.
 */
namespace alnevan.galnelio.configuration.loader
{
	public static class ConfigEntityConfigurationXml
	{
		public const string ConfigEntity = "ConfigEntity";
		public const string ConfigEntities = "ConfigEntities";
		public const string AppName = "AppName";
		public const string EntityDefName = "EntityDefName";
		public const string IsVisibleInConfiguration = "IsVisibleInConfiguration";
		public const string OverrideView = "OverrideView";
		public const string PreviewView = "PreviewView";
		public const string ConfigurationLabel = "ConfigurationLabel";
		public const string EntityDataSource = "EntityDataSource";
		public const string Key = "Key";
		public const string CurrentKey = "CurrentKey";
		public const string CurrentEntity = "CurrentEntity";
		public const string CurrentHubPath = "CurrentHubPath";
		/// <summary>
		/// Role.AnyOf and Role.AllOf keep a dot in the value, unlike the member names, so lookups
		/// must use the dotted text.
		/// </summary>
		public const string RoleAnyOf = "Role.AnyOf";
		public const string RoleAllOf = "Role.AllOf";
	}
}
