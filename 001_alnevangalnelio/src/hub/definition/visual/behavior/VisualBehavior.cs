/*
 * Abstract base for visual behaviors, built either from a name or from an existing property
 * collection.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.visual.behavior;

public abstract class VisualBehavior : Propertied
{
	public VisualBehavior(string name)
		: base(name)
	{
	}

	public VisualBehavior(PropertyCollection properties)
		: base(properties)
	{
	}
}
