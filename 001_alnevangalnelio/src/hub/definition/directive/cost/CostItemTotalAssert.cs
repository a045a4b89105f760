/*
 * Condition assert stored as "ItemTotal". CostAssertCollection turns entries with that name back
 * into this class.
 */
using alnevan.galnelio.property;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.directive.cost
{
	[Bindable(true)]
	public class CostItemTotalAssert : CostUnitConditionAssert<CostItemTotalAssert>
	{
		public CostItemTotalAssert() : base("ItemTotal")
		{
		}

		public CostItemTotalAssert(PropertyCollection properties) : base(properties)
		{
		}
	}
}
