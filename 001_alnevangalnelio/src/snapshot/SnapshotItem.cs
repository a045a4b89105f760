/*
 * Mutable progress record for one snapshot step: status text, its project, app, list and partition
 * path, a completion flag, and a Value-of-Total count.
 */
namespace alnevan.galnelio.snapshot
{
    public class SnapshotItem : ISnapshotItem
    {
        public bool Completed { get; set; }
        public string Status { get; set; }
        public string Timestamp { get; set; }
        public string ProjectName { get; set; }
        public string AppName { get; set; }
        public string AppListName { get; set; }
        public int? Total { get; set; }
        public int? Value { get; set; }

        public string[] PartitionPath { get; set; }
    }
}
