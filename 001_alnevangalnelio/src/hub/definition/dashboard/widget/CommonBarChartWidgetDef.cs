/*
 * Adds three display flags shared by bar chart widgets: rotated labels, horizontal layout and a
 * hidden legend. Each flag reads false when absent. The setters return void, unlike most setters
 * here, so they cannot be chained.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.dashboard.widget
{
	public abstract class CommonBarChartWidgetDef : CartesianChartWidgetDef
	{
		public  CommonBarChartWidgetDef (string name) : base (name) { }
		public  CommonBarChartWidgetDef (PropertyCollection properties) : base (properties) { }

	    public bool RotateLabels()
	    {
	        return Properties.BoolOrDefault("RotateLabels", false).Value;
	    }

	    public void RotateLabels(bool rotateLabels)
	    {
	        Properties.Bool("RotateLabels", rotateLabels);
        }

        public bool HorizontalChart()
        {
            return Properties.BoolOrDefault("HorizontalChart", false).Value;
        }

        public void HorizontalChart(bool horizontalChart)
        {
            Properties.Bool("HorizontalChart", horizontalChart);
        }

        public bool HideLegend()
        {
            return Properties.BoolOrDefault("HideLegend", false).Value;
        }

        public void HideLegend(bool hideLegend)
        {
            Properties.Bool("HideLegend", hideLegend);
        }
    }
}
