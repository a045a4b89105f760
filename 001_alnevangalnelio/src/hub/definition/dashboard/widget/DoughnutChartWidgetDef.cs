/*
 * A doughnut chart widget with only the base widget settings, stored under the name
 * "DoughnutChart".
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.dashboard.widget
{
	public class DoughnutChartWidgetDef : WidgetDef
	{
		public DoughnutChartWidgetDef () : base ("DoughnutChart") { }
		public DoughnutChartWidgetDef (PropertyCollection properties) : base (properties) { }
	}
}
