/*
 * Defines the fields of a snapshot record: a completion flag, status and timestamp text, project
 * and app names, optional counts and a partition path.
 */
namespace alnevan.galnelio.snapshot {
	public interface ISnapshotItem {

		bool Completed { get; set; }

		string Status { get; set; }

		string Timestamp { get; set; }

		string ProjectName { get; set; }

		string AppName { get; set; }

		string AppListName { get; set; }

		int? Total { get; set; }

		int? Value { get; set; }

		string[] PartitionPath { get; set; }
	}
}
