/*
 * Defines the assert registered under "AdjacentSegmentsTotal". The parameterless constructor
 * builds a new one, and the other wraps stored properties, which is how CostAssertCollection loads
 * it.
 */
using alnevan.galnelio.property;
using System.ComponentModel;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition.directive.cost
{
	[Bindable(true)]
	public class CostAdjacentSegmentsTotalAssert : CostUnitConditionAssert<CostAdjacentSegmentsTotalAssert>
	{
		public CostAdjacentSegmentsTotalAssert() : base("AdjacentSegmentsTotal")
		{
		}

		public CostAdjacentSegmentsTotalAssert(PropertyCollection properties) : base(properties)
		{
		}
	}
}
