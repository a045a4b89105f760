/*
 * Ordered collection of launch target infos; the base builds each item from a property collection
 * through createLaunchTargetInfo, under a new name or around an existing collection.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.app.launch;

public class LaunchTargetInfoCollection : PropertiedCollection<LaunchTargetInfo>
{
	public LaunchTargetInfoCollection(string name) : base(name, createLaunchTargetInfo)
	{
	}
	
	public LaunchTargetInfoCollection(PropertyCollection properties) : base(properties, createLaunchTargetInfo)
	{
	}
	
	private static LaunchTargetInfo createLaunchTargetInfo(PropertyCollection properties)
	{
		return new LaunchTargetInfo(properties);
	}
}
