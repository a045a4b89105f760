/*
 * Contract for a propertied object that returns its PartsReference through a method call.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.app.parts
{
	public interface IAppPartReference : IPropertied
	{
		PartsReference PartReference();
	}
}
