/*
 * Holds the group ids for one assignment; the list starts empty.
 */
using System.Collections.Generic;

namespace alnevan.galnelio.permissionexplorer.repository
{
	public class GroupAssignmentInfo
	{
		public IList<long> GroupIds { get; set; }

		public GroupAssignmentInfo()
		{
			GroupIds = new List<long>();
		}
	}
}
