/*
 * Picks the axis subtype from the node's property name and returns null for any name other than
 * LinearAxis or LogarithmicAxis.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.dashboard.widget.axis
{
	public static class AxisFactory
	{
		public static Axis Create(PropertyCollection properties)
		{
			switch (properties.PropertyName)
			{
				case "LinearAxis":
					return new LinearAxis(properties);

				case "LogarithmicAxis":
					return new LogarithmicAxis(properties);

				default:
					return null;
			}
		}
	}
}
