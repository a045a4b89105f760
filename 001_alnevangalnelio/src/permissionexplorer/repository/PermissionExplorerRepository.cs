/*
 * Fetches permission explorer data for a domain key and partition through the client and exposes
 * its dictionaries as public properties. The async Load awaits the client and then passes the
 * result to the synchronous Load. That method records the key and partition and, when data is
 * present, points each property at the same dictionary the data object holds, without copying it.
 * Clear sets the key and every dictionary to null and the partition to int.MinValue.
 */
using alnevan.galnelio.kpi.domain.permissions;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace alnevan.galnelio.permissionexplorer.repository
{
	public class PermissionExplorerRepository : IPermissionExplorerRepository
	{
		private readonly kpiPermissionsClient _client;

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
		public long PartitionId { get; private set; }

		public string DomainKey { get; private set; }

		public PermissionExplorerRepository(kpiPermissionsClient client)
		{
			_client = client;
		}

		public async Task Load(string domainKey, long partitionId)
		{
			// ConfigureAwait(false) lets the rest of the method resume on any thread, so the
			// synchronous Load cannot depend on the caller's context.
			var data = await _client.GetPermissionExplorerDataAsync(domainKey, partitionId).ConfigureAwait(false);
			Load(data, domainKey, partitionId);
		}

		public void Load(PermissionExplorerData data, string domainKey, long partitionId)
		{
			DomainKey = domainKey;
			PartitionId = partitionId;

			// With null data, the key and partition still change but the dictionaries keep
			// whatever an earlier load set.
			if (data != null)
			{
				Folders = data.Folders;
				Groups = data.Groups;
				Users = data.Users;
				GroupAssignments = data.GroupAssignments;
				RoleAssignments = data.RoleAssignments;
				FolderPaths = data.FolderPaths;
				FolderNames = data.FolderNames;
				GroupNames = data.GroupNames;
				CompanyNames = data.CompanyNames;
				ContactNames = data.ContactNames;
				RoleNames = data.RoleNames;
			}
		}

		public void Clear()
		{
			DomainKey = null;
			// int.MinValue is widened to long, so a cleared repository reports -2147483648, not
			// long.MinValue.
			PartitionId = int.MinValue;

			Folders = null;
			Groups = null;
			Users = null;
			GroupAssignments = null;
			RoleAssignments = null;
			FolderPaths = null;
			FolderNames = null;
			GroupNames = null;
			CompanyNames = null;
			ContactNames = null;
			RoleNames = null;
		}
	}
}
