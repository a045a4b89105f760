/*
 * A clustered bar chart widget, rebuilt from stored data under the name "ClusteredBarChart".
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.dashboard.widget
{
	public class ClusteredBarChartWidgetDef : CommonBarChartWidgetDef
	{
		public ClusteredBarChartWidgetDef () : base ("ClusteredBarChart") { }
		public ClusteredBarChartWidgetDef (PropertyCollection properties) : base (properties) { }
	}
}
