/*
 * Rebuilds stored widget definitions as their concrete classes. Each child's PropertyName is
 * mapped to one widget type, e.g. a child named "LineChart" becomes a LineChartWidgetDef. These
 * names must match the ones each widget passes to its base constructor, or a saved widget will not
 * be recognised on load. Any unlisted name makes the factory return null.
 */
using alnevan.galnelio.property;
using System.Collections.Generic;

namespace alnevan.galnelio.hub.definition.dashboard.widget
{
	public class WidgetDefCollection : PropertiedCollection<WidgetDef>
	{
		public WidgetDefCollection (string collectionName) : base (collectionName, createWidgetDef) { }
		public WidgetDefCollection (PropertyCollection properties) : base (properties, createWidgetDef) { }

	    private static WidgetDef createWidgetDef (PropertyCollection properties)
	    {
	        switch (properties.PropertyName)
	        {
	            case "BarChart":
	                return new BarChartWidgetDef (properties);
	            case "ClusteredBarChart":
	                return new ClusteredBarChartWidgetDef (properties);
	            case "DoughnutChart":
	                return new DoughnutChartWidgetDef (properties);
	            case "GanttChart":
	                return new GanttChartWidgetDef (properties);
	            case "Label":
	                return new LabelWidgetDef (properties);
	            case "LineChart":
	                return new LineChartWidgetDef (properties);
	            case "List":
	                return new ListWidgetDef (properties);
	            case "Messages":
	                return new MessagesWidgetDef (properties);
	            case "PieChart":
	                return new PieChartWidgetDef (properties);
	            case "Projects":
	                return new ProjectsWidgetDef (properties);
	            case "StackedBarChart":
	                return new StackedBarChartWidgetDef (properties);
	            case "Tasks":
	                return new TasksWidgetDef (properties);
	            case "VideoStream":
	                return new VideoStreamWidgetDef (properties);
	            default:
	                return null;
	        }
	    }
	}
}
