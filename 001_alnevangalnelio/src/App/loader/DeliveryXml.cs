/*
 * Delivery name strings as constants, set out as plural and singular pairs for installs, licenses,
 * emails and files, plus shared Name and Type texts; every value equals its field name.
 */
namespace alnevan.galnelio.app.loader
{
	public static class DeliveryXml
	{
		public const string Delivery = "Delivery";

		public const string Installs = "Installs";
		public const string Install = "Install";

		public const string Licenses = "Licenses";
		public const string License = "License";

		public const string Emails = "Emails";
		public const string Email = "Email";

		public const string Files = "Files";
		public const string File = "File";

		public const string Name = "Name";

		public const string Type = "Type";
	}
}
