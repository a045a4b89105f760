/*
 * Sort request holding the field name to sort by and whether the order is ascending.
 */
namespace alnevan.galnelio.permissionexplorer.model
{
	public class SortArgs
	{
		public bool Ascending { get; set; }

		public string FieldName { get; set; }
	}
}
