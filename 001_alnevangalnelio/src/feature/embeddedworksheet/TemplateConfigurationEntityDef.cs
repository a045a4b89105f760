/*
 * Holds the names used to save embedded worksheet configuration: two dotted names first, then
 * plain attribute names.
 */
namespace alnevan.galnelio.feature.embeddedworksheet
{
	/// <summary>
	/// Represents the entity definition structure for saving embedded worksheets.
	/// </summary>
	public static class TemplateConfigurationEntityDef
	{
		/// <summary>
		/// The two dotted names share the same text before the dot and differ only in the Item
		/// suffix.
		/// </summary>
		public const string Configuration = "alnevan_Core.alnevan_EmbeddedWorksheetConfiguration";
		public const string ConfigurationItem = "alnevan_Core.alnevan_EmbeddedWorksheetConfigurationItem";
		public const string EntityDef = "EntityDef";
		public const string AppName = "AppName";
		public const string Templates = "Templates";
		public const string TypeId = "TypeId";
		public const string TypeName = "TypeName";
	}
}
