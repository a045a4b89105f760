/*
 * Chooses the data source definition subtype from the node's property name; Log nodes go through
 * the converter instead of a constructor, and unknown names yield null.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.dashboard.widget.data
{
	public static class WidgetDataSourceDefFactory
	{
		public static WidgetDataSourceDef Create(PropertyCollection properties)
		{
			switch (properties.PropertyName)
			{
				case "FeedDef":
					return new FeedDefDataSourceDef(properties);

				case "Log":
					return LogDataSourceDefBackwardsCompatibilityConverter.Convert(properties);

				case "LogAggregate":
					return new LogAggregateDataSourceDef(properties);

				case "LogGrouping":
					return new LogGroupingDataSourceDef(properties);

				case "LogList":
					return new LogListDataSourceDef(properties);

				default:
					return null;
			}
		}
	}
}
