/*
 * Groups a snapshot item with its document, file path, domain share id and partition id as one
 * settable record.
 */
using alnevan.galnelio.kpi.domain.snapshot;

namespace alnevan.galnelio.snapshot
{
    public class SnapshotArtifact
    {
        public ISnapshotItem SnapshotItem { get; set; }
        public Document Document { get; set; }
        public string FilePath { get; set; }
        public string DomainShareId { get; set; }
        public long PartitionId { get; set; }
    }
}
