/*
 * Filter values for the same seven text columns as a row; because it shares the interface, a
 * filter and a row are read through identical properties.
 */
namespace alnevan.galnelio.permissionexplorer.model
{
	public class PermissionExplorerRowFilter : IPermissionExplorerRowFilterable
	{
		public string FolderName { get; set; }

		public string FolderPath { get; set; }

		public string ContactName { get; set; }

		public string CompanyName { get; set; }

		public string GroupName { get; set; }

		public string Inheritance { get; set; }

		public string RoleName { get; set; }
	}
}
