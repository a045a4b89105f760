/*
 * Logarithmic axis definition whose default node name matches its AxisFactory key.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.dashboard.widget.axis
{
	public class LogarithmicAxis : Axis
	{
		public LogarithmicAxis() : base("LogarithmicAxis")
		{
		}

		public LogarithmicAxis(PropertyCollection properties)
			: base(properties)
		{
		}
	}
}
