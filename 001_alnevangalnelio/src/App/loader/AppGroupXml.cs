/*
 * Name strings for app group data, each equal to its field name; several of these texts are also
 * declared in AppGroupInfoXml.
 */
namespace alnevan.galnelio.app.loader
{
	public static class AppGroupXml
	{
		public const string Apps = "Apps";
		public const string AppScope = "AppScope";
		public const string DisplayMode = "DisplayMode";
		public const string SubAppDisplay = "SubAppDisplay";
		public const string Label = "Label";
		public const string IsConfigurable = "IsConfigurable";
	}
}
