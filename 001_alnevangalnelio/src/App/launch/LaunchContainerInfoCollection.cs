/*
 * Ordered collection of launch container infos that also carries two values on its own Properties:
 * a nullable partition id and a nullable analytics flag.
 */
using alnevan.generators;
using alnevan.galnelio.property;

namespace alnevan.galnelio.app.launch;

public class LaunchContainerInfoCollection : PropertiedCollection<LaunchContainerInfo>
{
	public LaunchContainerInfoCollection(string name) : base(name, createLaunchContainerInfo)
	{
	}

	public LaunchContainerInfoCollection(PropertyCollection properties) : base(properties, createLaunchContainerInfo)
	{
	}

	/// <summary>
	/// Reads null when no partition id is stored; the analytics flag below defaults to null in the
	/// same way.
	/// </summary>
	public long? PartitionId() => Properties.LongOrDefault("PartitionId", null);
	
	public LaunchContainerInfoCollection PartitionId(long? partitionId)
	{
		Properties.Long("PartitionId", partitionId);
		return this;
	}

	public bool? AnalyticsEnabled() => Properties.BoolOrDefault("AnalyticsEnabled", null);
	
	public LaunchContainerInfoCollection AnalyticsEnabled(bool? analyticsEnabled)
	{
		Properties.Bool("AnalyticsEnabled", analyticsEnabled);
		return this;
	}
	
	private static LaunchContainerInfo createLaunchContainerInfo(PropertyCollection properties)
	{
		return new LaunchContainerInfo(properties);
	}
}
