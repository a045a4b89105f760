/*
 * The seven text columns shared by PermissionExplorerRow and PermissionExplorerRowFilter, so both
 * can be read through one set of properties.
 */
namespace alnevan.galnelio.permissionexplorer.model
{
	public interface IPermissionExplorerRowFilterable
	{
		string FolderName { get; }
		string FolderPath { get; }
		string ContactName { get; }
		string CompanyName { get; }
		string GroupName { get; }
		string Inheritance { get; }
		string RoleName { get; }
	}
}
