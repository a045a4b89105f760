/*
 * Extends a Gantt chart column with a data path stored under "Path"; label, visibility and
 * Culturize come from GanttChartColumn.
 */
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.form {
	public class GanttChartPathColumn : GanttChartColumn {
		[Bindable(true)]
		[PathEditor]
		public string Path() {
			return Properties.String("Path");
		}

		public GanttChartPathColumn Path(string path) {
			Properties.String("Path", path);
			return this;
		}

		public GanttChartPathColumn() : base("GanttChartPathColumn") { }

		public GanttChartPathColumn(PropertyCollection properties) : base(properties) { }
	}
}
