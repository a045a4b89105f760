/*
 * Two integer row limits, one named Csv and one named UI.
 */
namespace alnevan.galnelio.permissionexplorer.model
{
	public class PermissionExplorerRowLimit
	{
		public int Csv { get; set; }

		public int UI { get; set; }
	}
}
