/*
 * Holds the role numbers for one assignment; the list starts empty, and its short values match the
 * RoleNames keys.
 */
using System.Collections.Generic;

namespace alnevan.galnelio.permissionexplorer.repository
{
	public class RoleAssignmentInfo
	{
		public IList<short> RoleNumbers { get; set; }

		public RoleAssignmentInfo()
		{
			RoleNumbers = new List<short>();
		}
	}
}
