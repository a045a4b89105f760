/*
 * Linear axis definition whose default node name matches its AxisFactory key.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.dashboard.widget.axis
{
	public class LinearAxis : Axis
	{
		public LinearAxis() : base("LinearAxis")
		{
		}

		public LinearAxis(PropertyCollection properties)
			: base(properties)
		{
		}
	}
}
