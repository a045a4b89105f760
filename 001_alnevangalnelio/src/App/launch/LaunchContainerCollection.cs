/*
 * Ordered collection of launch containers whose base builds each item from its property collection
 * through createLaunchContainer, either under a new name or around an existing collection.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.app.launch;

public class LaunchContainerCollection : PropertiedCollection<LaunchContainer>
{
	public LaunchContainerCollection(string name) : base(name, createLaunchContainer)
	{
	}
	
	public LaunchContainerCollection(PropertyCollection properties) : base(properties, createLaunchContainer)
	{
	}
	
	private static LaunchContainer createLaunchContainer(PropertyCollection properties)
	{
		return new LaunchContainer(properties);
	}

}
