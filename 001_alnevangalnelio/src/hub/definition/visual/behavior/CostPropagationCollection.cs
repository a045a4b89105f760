/*
 * Collection of cost propagations that rebuilds each stored child by its property name: Units,
 * Status and Total map to their propagation classes, and any other name yields null.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.visual.behavior;

public class CostPropagationCollection : PropertiedCollection<CostPropagation>
{
	/// <summary>
	/// A new empty collection takes the name "Propogations", so stored definitions must use that
	/// exact key.
	/// </summary>
	public CostPropagationCollection()
		: base(Names.Propogations, createCostPropogation)
	{
	}

	public CostPropagationCollection(PropertyCollection properties)
		: base(properties, createCostPropogation)
	{
	}

	private static CostPropagation? createCostPropogation(PropertyCollection properties) =>
		properties.PropertyName switch
		{
			UnitsCostPropagation.Names.Units => new UnitsCostPropagation(properties),
			StatusCostPropagation.Names.Status => new StatusCostPropagation(properties),
			TotalCostPropagation.Names.Total => new TotalCostPropagation(properties),
			_ => null
		};

	private static class Names
	{
		public const string Propogations = "Propogations";
	}
}
