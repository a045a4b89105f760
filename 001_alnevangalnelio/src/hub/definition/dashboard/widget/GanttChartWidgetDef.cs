/*
 * A Gantt chart widget, stored as "GanttChart", with only the base widget settings.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.dashboard.widget
{
	public class GanttChartWidgetDef : WidgetDef
	{
		public GanttChartWidgetDef () : base ("GanttChart") { }
		public GanttChartWidgetDef (PropertyCollection properties) : base (properties) { }
	}
}
