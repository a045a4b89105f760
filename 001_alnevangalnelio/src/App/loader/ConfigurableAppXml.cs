/*
 * Name strings for configurable app data; AppConfigurations holds Configurations and AppLists
 * holds Lists, so those two values drop the App prefix of their field names.
 */
namespace alnevan.galnelio.app.loader
{
	public static class ConfigurableAppXml
	{
		public const string AppName = "AppName";
		public const string ConfigurableApp = "ConfigurableApp";
		public const string ConfigurableApps = "ConfigurableApps";
		public const string AppConfigurations = "Configurations";
		public const string AppLists = "Lists";
		public const string Label = "Label";
		public const string IsEnabled = "IsEnabled";
		public const string ListVisibility = "ListVisibility";
	}
}
