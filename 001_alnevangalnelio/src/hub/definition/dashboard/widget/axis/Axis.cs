/*
 * Abstract base for axis definitions, created under a new node name or over an existing node.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.dashboard.widget.axis
{
	public abstract class Axis : Propertied
	{
		protected Axis(string name) : base(name)
		{
		}

		protected Axis(PropertyCollection properties)
			: base(properties)
		{
		}
	}
}
