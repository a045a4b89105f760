/*
 * Compact row form that stores numbers instead of strings for names, paths, contacts, companies
 * and groups, a bool for inheritance and a short role number. These types match the int and short
 * keys of PermissionExplorerData's lookup dictionaries.
 */
namespace alnevan.galnelio.permissionexplorer.model
{
	public class PermissionExplorerRowInternal : IPermissionExplorerRow
	{
		public long FolderEntityId { get; set; }
		public int FolderNumber { get; set; }
		public int FolderPathNumber { get; set; }
		public int ContactNumber { get; set; }
		public int CompanyNumber { get; set; }
		public int GroupNumber { get; set; }
		public bool Override { get; set; }

		public short RoleNumber { get; set; }

	}
}
