/*
 * Assert named "AreAdjacentSegments". Unlike the total asserts, it derives straight from
 * CostAssert<T>, so it carries only the caption and message. CostAssertCollection rebuilds it by
 * that name.
 */
using alnevan.galnelio.property;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.directive.cost
{
	[Bindable(true)]
	public class CostAreAdjacentSegmentsAssert : CostAssert<CostAreAdjacentSegmentsAssert>
	{
		public CostAreAdjacentSegmentsAssert() : base("AreAdjacentSegments")
		{
		}

		public CostAreAdjacentSegmentsAssert(PropertyCollection properties) : base(properties)
		{
		}
	}
}
