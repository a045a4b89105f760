namespace alnevan.galnelio.appservice.loader
{
	/// <summary>
	/// Note that a number of constants are defined in <see cref="Loaders.SettingsXml"/>.
	/// </summary>
	public static class AppServiceItemXml
	{
		/// <summary>
		/// AppService repeats the string defined in AppServiceXml.
		/// </summary>
		public const string AppService = "AppService";
		public const string AppServiceItem = "AppServiceItem";
		public const string AppServiceItems = "AppServiceItems";
		public const string AuthenticationUser = "AuthenticationUser";
		public const string AuthenticationToken = "AuthenticationToken";
	}
}
