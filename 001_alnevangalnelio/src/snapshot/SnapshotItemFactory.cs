/*
 * Stamps each new progress item with the project label, the timestamp and the current project path
 * parts; app and list names are optional. ProjectPathParts can be set, and the same array is
 * handed to each item, so replacing it, as SnapshotCreator does at the end of a run, affects only
 * items created afterwards.
 */
namespace alnevan.galnelio.snapshot
{
    public class SnapshotItemFactory<TSnapshotItem> : ISnapshotItemFactory<TSnapshotItem> where TSnapshotItem : ISnapshotItem, new()
    {
        private readonly string _completedLabel;

        public string ProjectLabel { get; }
        public string[] ProjectPathParts { get; set; }
        public string Timestamp { get; }

        public SnapshotItemFactory(string projectLabel, string completedLabel, string[] projectPathParts, string timestamp)
        {
            _completedLabel = completedLabel;
            Timestamp = timestamp;
            ProjectLabel = projectLabel;
            ProjectPathParts = projectPathParts;
        }

        public TSnapshotItem CreateItem(string status, string? appName = null, string? appListName = null)
        {
            var snapshotItem = new TSnapshotItem();

            snapshotItem.ProjectName = ProjectLabel;
            snapshotItem.AppName = appName;
            snapshotItem.AppListName = appListName;
            snapshotItem.PartitionPath = ProjectPathParts;
            snapshotItem.Status = status;
            snapshotItem.Timestamp = Timestamp;

            return snapshotItem;
        }

        /// <summary>
        /// Same as CreateItem, with the completed label as the status, then marked Completed.
        /// </summary>
        public TSnapshotItem CreateCompletedItem(string? appName = null, string? appListName = null)
        {
            var item = CreateItem(_completedLabel, appName, appListName);
            item.Completed = true;
            return item;
        }
    }
}
