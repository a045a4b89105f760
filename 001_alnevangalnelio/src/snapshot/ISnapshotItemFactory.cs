/*
 * Creates snapshot items of any type that implements ISnapshotItem and has a parameterless
 * constructor; the app and list names are optional.
 */
namespace alnevan.galnelio.snapshot {
	public interface ISnapshotItemFactory<TSnapshotItem> where TSnapshotItem : ISnapshotItem, new() {

		string ProjectLabel { get; }

		string[] ProjectPathParts { get; set; }

		string Timestamp { get; }

		TSnapshotItem CreateItem(string status, string appName = null, string appListName = null);
		TSnapshotItem CreateCompletedItem(string appName = null, string appListName = null);
	}
}
