/*
 * A line chart widget stored as "LineChart"; it inherits the optional vertical axis.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.dashboard.widget
{
	public class LineChartWidgetDef : CartesianChartWidgetDef
	{
		public LineChartWidgetDef () : base ("LineChart") { }
		public LineChartWidgetDef (PropertyCollection properties) : base (properties) { }
	}
}
