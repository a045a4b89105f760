/*
 * Inputs for an app group lookup by name and partition.
 */
namespace alnevan.galnelio.app
{
	public class AppGroupInfoRequest
	{
		public string Name { get; set; }
		public long PartitionId { get; set; }
		public bool SuppressPermissionErrors { get; set; }
	}
}
