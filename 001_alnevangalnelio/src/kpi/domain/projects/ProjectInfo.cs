/*
 * Plain data for one project, read by the projects client's info, navigation-children and
 * templates calls. It covers identity, number and path, archive state, action permissions,
 * column-hiding flags and directory enforcement.
 */
namespace alnevan.galnelio.kpi.domain.projects
{
    public class ProjectInfo
	{
		public bool canAdd { get; set; }
		public bool canCopy { get; set; }
		public bool canCopyOrAddAtOrBelow { get; set; }
		public bool hasTemplates { get; set; }
		public bool hideMyProjectsLocationColumn { get; set; }
		public bool hideMyProjectsStatusColumn { get; set; }
		public long id { get; set; }
		public string name { get; set; }
		public string number { get; set; }
		public string path { get; set; }
		public bool isArchived { get; set; }
		public long partitionId { get; set; }
		public bool showGettingStartedAction { get; set; }

		//Project directory enforcement state
		public bool projectDirectoryEnforced { get; set; }

		// Number of subprojects under this project
		public long childCount { get; set; }
    }
}
