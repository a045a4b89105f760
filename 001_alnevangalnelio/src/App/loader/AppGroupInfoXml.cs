/*
 * Holds fixed name strings for app group info data as public constants, and each value spells its
 * own field name. C# copies const strings into every caller at compile time, so a changed value
 * only takes effect in assemblies rebuilt against it.
 */
namespace alnevan.galnelio.app.loader
{
	public static class AppGroupInfoXml
	{
		public const string AppGroupInfos = "AppGroupInfos";
		public const string AppGroupInfo = "AppGroupInfo";
		public const string AppInfos = "AppInfos";
		public const string AppInfo = "AppInfo";
		public const string DisplayMode = "DisplayMode";
		public const string Label = "Label";
		public const string Name = "Name";
		public const string AppScope = "AppScope";
		public const string IsAppBarVisible = "IsAppBarVisible";
		public const string IsConfigurable = "IsConfigurable";
		public const string IsStartup = "IsStartup";
		public const string LaunchTargetIcon = "LaunchTargetIcon";
		public const string ParentAppInfo = "ParentAppInfo";

	}
}
