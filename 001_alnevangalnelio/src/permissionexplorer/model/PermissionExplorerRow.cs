/*
 * Display row for the permission explorer with resolved text for folder, path, contact, company,
 * group, role and inheritance, plus the folder entity id; it also implements the filterable
 * interface.
 */
namespace alnevan.galnelio.permissionexplorer.model
{
	public class PermissionExplorerRow : IPermissionExplorerRow, IPermissionExplorerRowFilterable
	{
		public long FolderEntityId { get; set; }
		public string FolderName { get; set; }
		public string FolderPath { get; set; }
		public string ContactName { get; set; }
		public string CompanyName { get; set; }
		public string GroupName { get; set; }
		public string Inheritance { get; set; }
		public string RoleName { get; set; }
	}
}
