/*
 * Describes a launch container by name and label, plus a set of container names whose targets it
 * includes. That set lives in a HashSet field and is saved in Properties as one string joined with
 * '|'; each add or remove rewrites that string, and onPropertiesSet splits it back into the set.
 */
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using alnevan.galnelio.property;
using alnevan.generators;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.app.launch;

[Bindable(true)]
public class LaunchContainer : Propertied
{
	private static class Names
	{
		public const string Container        = "Container";
		public const string Name             = "Name";
		public const string Label            = "Label";
		public const string IncludeTargetsTo = "IncludeTargetsTo";
	}
	
	/// <summary>
	/// Null until the first include is added or a non-empty stored string is read; the set drops
	/// duplicates.
	/// </summary>
	private HashSet<string>? _includeTargetsTo;
	
	public LaunchContainer() : base(Names.Container)
	{
	}

	public LaunchContainer(PropertyCollection properties) : base(properties)
	{
	}

	[Bindable(true)]
	[LabelEditor]
	public string? Label() => Properties.String(Names.Label);
	
	public LaunchContainer Label(string? label)
	{
		Properties.String(Names.Label, label);
		return this;
	}
	
	public LaunchContainer IncludeTargetsTo(string container)
	{
		createIncludeTargetsTo();
       _includeTargetsTo!.Add(container);
       // For example, adding "A" then "B" stores the two names joined by '|', in the set's
       // enumeration order, and adding "A" again leaves the stored string unchanged.
       Properties.String(Names.IncludeTargetsTo!, string.Join("|", _includeTargetsTo));
       return this;
	}
	
	[Bindable(true)]
	[LaunchContainerEditor("IncludeTargetsTo", "RemoveIncludeTargetsTo")]
	public IEnumerable<string> IncludeTargetsTo() => _includeTargetsTo ?? Enumerable.Empty<string>();
	
	public LaunchContainer RemoveIncludeTargetsTo(string container)
	{
		if (_includeTargetsTo != null)
		{
			_includeTargetsTo.Remove(container);
			// Removing the last name writes an empty string, which onPropertiesSet treats as no
			// set, so the field stays null after a reload.
			Properties.String(Names.IncludeTargetsTo, string.Join("|", _includeTargetsTo));
		}
		return this;
	}
	
	[Bindable(true)] public string? Name()            => Properties.String(Names.Name);
	public LaunchContainer Name(string? name)
	{
		Properties.String(Names.Name, name);
		return this;
	}
	
	private void createIncludeTargetsTo()
	{
		if (_includeTargetsTo == null)
			_includeTargetsTo = new HashSet<string>();
	}

	protected override void onPropertiesSet()
	{
		base.onPropertiesSet();
		string? includeTargetsTo = Properties.String(Names.IncludeTargetsTo);
		if (!string.IsNullOrEmpty(includeTargetsTo))
			_includeTargetsTo = new HashSet<string>(includeTargetsTo.Split('|'));
	}
}
