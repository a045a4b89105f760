/*
 * Constant name strings for app operations in alphabetical order, each equal to its field name;
 * Operation and Operations are distinct singular and plural texts.
 */
namespace alnevan.galnelio.app.loader
{
	public static class AppOperationXml
	{
		public const string AppName = "AppName";
		public const string Command = "Command";
		public const string Description = "Description";
		public const string Label = "Label";
		public const string Name = "Name";
		public const string Operation = "Operation";
		public const string Operations = "Operations";
		public const string Ref = "Ref";
	}
}
