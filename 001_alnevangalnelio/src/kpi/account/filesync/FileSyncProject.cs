/*
 * Links a domain project and an entity to a synced path, with an active flag and a nullable
 * full-rescan flag.
 */
namespace alnevan.galnelio.kpi.account.filesync
{
    public class FileSyncProject
    {
        public long domainProjectId { get; set; }
        public string domainKey { get; set; }
        public long entityId { get; set; }
        public string path { get; set; }
        public bool isActive { get; set; }
        public bool? requiresFullRescan { get; set; }
    }
}
