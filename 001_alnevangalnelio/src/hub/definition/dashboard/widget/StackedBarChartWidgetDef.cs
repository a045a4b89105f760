/*
 * A stacked bar chart widget, stored as "StackedBarChart". It adds a free-form series combination
 * mode string on top of the common bar flags. That setter returns void.
 */
using alnevan.galnelio.property;
using System;

namespace alnevan.galnelio.hub.definition.dashboard.widget
{
	public class StackedBarChartWidgetDef : CommonBarChartWidgetDef
	{
        public string SeriesCombinationMode()
        {
            return Properties.String("SeriesCombinationMode");
        }

        public void SeriesCombinationMode(string seriesType)
        {
            Properties.String("SeriesCombinationMode", seriesType);
        }
        public StackedBarChartWidgetDef() : base("StackedBarChart") { }
		public StackedBarChartWidgetDef (PropertyCollection properties) : base (properties) { }
	}
}
