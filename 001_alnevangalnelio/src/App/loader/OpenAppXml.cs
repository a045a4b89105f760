/*
 * Name strings for open app data, including Token, AppName and PartitionId, each equal to its
 * field name.
 */
namespace alnevan.galnelio.app.loader
{
	public static class OpenAppXml
	{
		public const string OpenApp = "OpenApp";
		public const string OpenApps = "OpenApps";
		public const string Token = "Token";
		public const string AppName = "AppName";
		public const string PartitionId = "PartitionId";
	}
}
