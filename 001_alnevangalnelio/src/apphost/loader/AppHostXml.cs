/*
 * Element names shared by AppHostLoader and AppHostController when reading and writing AppHost
 * XML.
 */
namespace alnevan.galnelio.apphost.loader
{
	public class AppHostXml
	{
		public const string AppHost = "AppHost";
		public const string IsCurrentVersion = "IsCurrentVersion";
		public const string Key = "Key";
		public const string Name = "Name";
		public const string PlatformVersion = "PlatformVersion";
		public const string Version = "Version";
    }
}
