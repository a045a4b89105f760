/*
 * A bar chart widget; its name "BarChart" is the case WidgetDefCollection matches to rebuild it.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.dashboard.widget
{
	public class BarChartWidgetDef : CommonBarChartWidgetDef
	{
		public BarChartWidgetDef () : base ("BarChart") { }
		public BarChartWidgetDef (PropertyCollection properties) : base (properties) { }
	}
}
