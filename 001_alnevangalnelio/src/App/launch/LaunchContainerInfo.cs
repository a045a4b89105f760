/*
 * Carries the name and label of a launch container together with an ordered list of target infos
 * kept as a nested property collection under TargetInfos. The list wrapper is cached in a field,
 * created on the first single add, replaced wholesale by the bulk setter, and rebuilt by
 * onPropertiesSet from the stored properties.
 */
using System.Collections.Generic;
using alnevan.galnelio.collection;
using alnevan.galnelio.property;
using alnevan.generators;

namespace alnevan.galnelio.app.launch;

public class LaunchContainerInfo : Propertied
{
	private static class Names
	{
		public const string LaunchContainerInfo = "LaunchContainerInfo";
		public const string Name                = "Name";
		public const string Label               = "Label";
		public const string TargetInfos         = "TargetInfos";
	}
	
	private LaunchTargetInfoCollection? _targetInfos;
	
	public LaunchContainerInfo() : base(Names.LaunchContainerInfo)
	{
	}
	
	public LaunchContainerInfo(PropertyCollection properties) : base(properties)
	{
	}

	public string? Label() => Properties.String(Names.Label);
	
	public LaunchContainerInfo Label(string? label)
	{
		Properties.String(Names.Label, label);
		return this;
	}

	public string? Name() => Properties.String(Names.Name);
	
	public LaunchContainerInfo Name(string? name)
	{
		Properties.String(Names.Name, name);
		return this;
	}
	
	public LaunchContainerInfo TargetInfo(LaunchTargetInfo targetInfo)
	{
		createTargetInfos();
		_targetInfos!.Add(targetInfo);
		return this;
	}
	
	/// <summary>
	/// Yields an empty ordered sequence while no list exists.
	/// </summary>
	public IOrdered<LaunchTargetInfo> TargetInfos() => _targetInfos ?? OrderedHelper<LaunchTargetInfo>.Empty;
	
	/// <summary>
	/// Starts a fresh nested collection on every call, so infos added earlier are no longer reached
	/// through this object; an empty sequence leaves an empty list.
	/// </summary>
	public LaunchContainerInfo TargetInfos(IEnumerable<LaunchTargetInfo> targetInfos)
    {
	    _targetInfos = new(Properties.New(Names.TargetInfos));
	    _targetInfos.AddRange(targetInfos);
	    return this;
    }
	
	private void createTargetInfos()
	{
		if (_targetInfos == null)
			_targetInfos = new LaunchTargetInfoCollection(Properties.New(Names.TargetInfos));
	}

	protected override void onPropertiesSet()
	{
		base.onPropertiesSet();
		PropertyCollection? targetInfos = Properties.Properties(Names.TargetInfos);
		if (targetInfos != null)
			_targetInfos = new LaunchTargetInfoCollection(targetInfos);
	}
}
