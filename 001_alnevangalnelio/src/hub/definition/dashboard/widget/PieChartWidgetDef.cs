/*
 * A pie chart widget, stored as "PieChart", with base widget settings only.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.dashboard.widget
{
	public class PieChartWidgetDef : WidgetDef
	{
		public PieChartWidgetDef () : base ("PieChart") { }
		public PieChartWidgetDef (PropertyCollection properties) : base (properties) { }
	}
}
