/*
 * Models a launch setup made of an ordered list of launch containers and one optional launch
 * target, each stored as a nested property collection under Names.Containers and Names.Target.
 * Cached wrapper fields mirror those collections: setters write both, and onPropertiesSet rebuilds
 * the wrappers from what is stored. The container list is created on the first added container or
 * in IBuild.Prepare.
 */
using System.ComponentModel;
using alnevan.generators;
using alnevan.galnelio.collection;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;

namespace alnevan.galnelio.app.launch;

[Bindable(true)]
public class Launch : Propertied, IBuild
{
	private static class Names
	{
		public const string Launch     = "Launch";
		public const string Containers = "Containers";
		public const string Target     = "Target";
	}
	
	private LaunchContainerCollection? _containers;
	private LaunchTarget?              _target;
	
	public Launch() : base(Names.Launch)
	{
	}
	
	public Launch(PropertyCollection properties) : base(properties)
	{
	}
	
	public Launch Container(LaunchContainer container)
	{
		createContainers();
		_containers!.Add(container);
		return this;
	}
	
	/// <summary>
	/// Returns an empty ordered sequence until the container list exists.
	/// </summary>
	[Bindable(true)] public IOrdered<LaunchContainer> Containers() => _containers ?? OrderedHelper<LaunchContainer>.Empty;
	
	/// <summary>
	/// Does nothing when no container list has been created yet.
	/// </summary>
	public Launch RemoveContainer(LaunchContainer container)
	{
		_containers?.Remove(container);
		return this;
	}

	[Bindable(true)] public LaunchTarget? Target() => _target;
	
	public Launch Target(LaunchTarget? target)
	{
		_target = target;
		Properties.Properties(Names.Target, target?.Properties);
		return this;
	}
	/// <summary>
	/// Creates the list once, so later calls keep the containers already added.
	/// </summary>
	private void createContainers()
	{
		if (_containers == null)
			_containers = new LaunchContainerCollection(Properties.New(Names.Containers));
	}

	protected override void onPropertiesSet()
	{
		base.onPropertiesSet();

		PropertyCollection? containersProperties = Properties.Properties(Names.Containers);
		if (containersProperties != null)
			_containers = new LaunchContainerCollection(containersProperties);

		PropertyCollection? targetProperties = Properties.Properties(Names.Target);
		if (targetProperties != null)
			_target = new LaunchTarget(targetProperties);
	}

	void IBuild.Prepare()
	{
		createContainers();
	}
}
