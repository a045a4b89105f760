/*
 * Name strings for app services, each equal to its field name; AppService, AppName and Label also
 * occur in other classes.
 */
namespace alnevan.galnelio.appservice.loader
{
	public static class AppServiceXml
	{
		public const string AppServices = "AppServices";
		public const string AppService = "AppService";
		public const string Key = "Key";
		public const string AppName = "AppName";
		public const string Label = "Label";
		public const string Description = "Description";
	}
}
