/*
 * Permission explorer lookup tables held as dictionaries: name tables, folders, users, groups, and
 * group and role assignments keyed by composite key types. Role names use short keys, the other
 * name tables use int, and the entity tables use long. Both Load overloads take a domain key and a
 * partition id; one is asynchronous and the other takes PermissionExplorerData.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace alnevan.galnelio.permissionexplorer.repository
{
    public interface IPermissionExplorerRepository
    {
        Dictionary<int, string> FolderNames { get; set; }
        Dictionary<int, string> FolderPaths { get; set; }
        Dictionary<int, string> ContactNames { get; set; }
        Dictionary<int, string> CompanyNames { get; set; }
        Dictionary<short, string> RoleNames { get; set; }
        Dictionary<int, string> GroupNames { get; set; }
        Dictionary<long, FolderInfo> Folders { get; set; }
        Dictionary<GroupAssignmentKey, GroupAssignmentInfo> GroupAssignments { get; set; }
        Dictionary<long, UserInfo> Users { get; set; }
        Dictionary<long, GroupInfo> Groups { get; set; }
        Dictionary<RoleAssignmentKey, RoleAssignmentInfo> RoleAssignments { get; set; }
        long PartitionId { get; }
        string DomainKey { get; }

        Task Load(string domainKey, long partitionId);
        void Load(PermissionExplorerData data, string domainKey, long partitionId);
        void Clear();
    }
}
