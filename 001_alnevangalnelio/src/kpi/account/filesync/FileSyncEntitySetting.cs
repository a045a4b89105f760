/*
 * Records whether one entity, found by id and path, is included in or excluded from sync, along
 * with its setting type.
 */
namespace alnevan.galnelio.kpi.account.filesync
{
    public class FileSyncEntitySetting
    {
        public long entityId {get;set;}
        public string path { get; set; }
        public bool include { get; set; }
        public FileSyncEntitySettingType type { get; set; }
    }
}
