/*
 * Cost propagation that stores only a Path; when created empty it is named "Units", the name
 * CostPropagationCollection matches to rebuild it.
 */
using System.ComponentModel;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition.visual.behavior;

[Bindable(true)]
public class UnitsCostPropagation : CostPropagation
{
	[Bindable(true)]
	[PathEditor]
	public string? Path() => Properties.String(Names.Path);

	public UnitsCostPropagation Path(string? path)
	{
		Properties.String(Names.Path, path);
		return this;
	}

	public UnitsCostPropagation()
		: base(Names.Units)
	{
	}

	public UnitsCostPropagation(PropertyCollection properties)
		: base(properties)
	{
	}

	/// <summary>
	/// Public so the collection's factory can match on Units.
	/// </summary>
	public static class Names
	{
		public const string Units = "Units";
		public const string Path = "Path";
	}
}
