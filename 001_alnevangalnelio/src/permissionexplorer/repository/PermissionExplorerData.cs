/*
 * Holds one full permission data set: dictionaries from numbers to folder names, paths, contacts,
 * companies, groups and roles, and records for folders, users and groups keyed by id. Group and
 * role assignments are keyed by composite partition keys. Records store numbers such as NameNumber
 * or ContactNumber instead of text, so text is found through the name dictionaries.
 * PermissionExplorerRepository.Load takes these dictionaries over by reference.
 */
using System.Collections.Generic;

namespace alnevan.galnelio.permissionexplorer.repository
{
	public class PermissionExplorerData
	{
		public Dictionary<int, string> FolderNames { get; set; }
		public Dictionary<int, string> FolderPaths { get; set; }
		public Dictionary<int, string> ContactNames { get; set; }
		public Dictionary<int, string> CompanyNames { get; set; }
		public Dictionary<short, string> RoleNames { get; set; }
		public Dictionary<int, string> GroupNames { get; set; }

		public Dictionary<long, FolderInfo> Folders { get; set; }

		public Dictionary<GroupAssignmentKey, GroupAssignmentInfo> GroupAssignments { get; set; }

		public Dictionary<long, UserInfo> Users { get; set; }
		public Dictionary<long, GroupInfo> Groups { get; set; }

		public Dictionary<RoleAssignmentKey, RoleAssignmentInfo> RoleAssignments { get; set; }

		/// <summary>
		/// Every dictionary starts empty, so a new instance can be read without null checks.
		/// </summary>
		public PermissionExplorerData()
		{
			FolderNames = new Dictionary<int, string>();
			FolderPaths = new Dictionary<int, string>();
			ContactNames = new Dictionary<int, string>();
			CompanyNames = new Dictionary<int, string>();
			GroupNames = new Dictionary<int, string>();
			RoleNames = new Dictionary<short, string>();

			Folders = new Dictionary<long, FolderInfo>();
			Users = new Dictionary<long, UserInfo>();
			Groups = new Dictionary<long, GroupInfo>();
			GroupAssignments = new Dictionary<GroupAssignmentKey, GroupAssignmentInfo>();
			RoleAssignments = new Dictionary<RoleAssignmentKey, RoleAssignmentInfo>();
		}
	}
}
