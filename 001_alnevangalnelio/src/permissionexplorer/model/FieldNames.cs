/*
 * Exposes the filterable row property names as strings through nameof, so each value equals its
 * own name (FolderName returns "FolderName") and follows renames.
 */
namespace alnevan.galnelio.permissionexplorer.model
{
	public static class FieldNames
	{
		public static string FolderName { get { return nameof(FolderName); } }
		public static string FolderPath { get { return nameof(FolderPath); } }
		public static string ContactName { get { return nameof(ContactName); } }
		public static string CompanyName { get { return nameof(CompanyName); } }
		public static string GroupName { get { return nameof(GroupName); } }
		public static string RoleName { get { return nameof(RoleName); } }
		public static string Inheritance { get { return nameof(Inheritance); } }

	}
}
