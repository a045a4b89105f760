/*
 * Cost propagation that stores only a Path; an empty instance is named "Total", the key
 * CostPropagationCollection uses to rebuild it.
 */
using System.ComponentModel;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition.visual.behavior;

[Bindable(true)]
public class TotalCostPropagation : CostPropagation
{
	[Bindable(true)]
	[PathEditor]
	public string? Path() => Properties.String(Names.Path);

	public TotalCostPropagation Path(string? path)
	{
		Properties.String(Names.Path, path);
		return this;
	}

	public TotalCostPropagation()
		: base(Names.Total)
	{
	}

	public TotalCostPropagation(PropertyCollection properties)
		: base(properties)
	{
	}
	
	/// <summary>
	/// Public so the collection's factory can match on Total.
	/// </summary>
	public static class Names
	{
		public const string Total = "Total";
		public const string Path = "Path";
	}
}
