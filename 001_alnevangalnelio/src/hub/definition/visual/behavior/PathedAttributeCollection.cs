/*
 * Collection of pathed attributes under a caller-given name that rebuilds every stored child as a
 * PathedAttribute.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.visual.behavior;

public class PathedAttributeCollection : PropertiedCollection<PathedAttribute>
{
	public PathedAttributeCollection(string name)
		: base(name, PathedAttribute.Create)
	{
	}

	public PathedAttributeCollection(PropertyCollection properties)
		: base(properties, PathedAttribute.Create)
	{
	}
}
