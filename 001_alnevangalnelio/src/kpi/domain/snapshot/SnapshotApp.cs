/*
 * Plain data shapes for a snapshot app, holding its label, name, entity definition names and
 * lists, where each list has an id, label and name.
 */
using System.Collections.Generic;

namespace alnevan.galnelio.kpi.domain.snapshot
{
	public class SnapshotAppInfo
	{
		public List<SnapshotAppList> AppLists { get; set; }
		public string[] EntityDefs { get; set; }
		public string Label { get; set; }
		public string Name { get; set; }

	}

	public class SnapshotAppList
	{
		public long Id { get; set; }
		public string Label { get; set; }
		public string Name { get; set; }
	}
}
