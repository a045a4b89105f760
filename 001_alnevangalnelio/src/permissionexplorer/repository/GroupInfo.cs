/*
 * Group record pairing a group id with a NameNumber, an int like the GroupNames keys.
 */
namespace alnevan.galnelio.permissionexplorer.repository
{
	public class GroupInfo
	{
		public long GroupId { get; set; }
		public int NameNumber { get; set; }
	}
}
