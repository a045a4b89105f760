/*
 * Carries the fields of a request to save a source item into a target. Source fields cover domain,
 * entity, file, share, storage and comment values; target fields cover application, domain, entity
 * definition and partition. There is no logic, and every field is a settable auto-property.
 */
namespace alnevan.galnelio.entity
{
    public class EntitySaveToListRequest
    {
        public string SourceDomainKey { get; set; }
        public long SourceEntityId { get; set; }
        public long SourceFileId { get; set; }
        public string SourceFileName { get; set; }
        public string SourceDomainShare { get; set; }
        public string SourceFileItems { get; set; }
        public long SourceStorageId { get; set; }
        public long SourceStorageFileId { get; set; }
        public string SourceStorageFileComment { get; set; }

        public string TargetAppName {get;set;}
        public string TargetDomainKey { get; set; }
        public string TargetEntityDefName { get; set; }
        public long TargetPartitionId { get; set; }
    }
}
