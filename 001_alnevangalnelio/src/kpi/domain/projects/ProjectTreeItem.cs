namespace alnevan.galnelio.kpi.domain.projects
{
	/// <summary>
	/// Node of a project tree; hasChildren lets the tree expand lazily.
	/// </summary>
	public class ProjectTreeItem
	{
		public long id { get; set; }
		public string name { get; set; }
		public bool hasChildren { get; set; }
		public bool disableSelection { get; set; }

	}
}
