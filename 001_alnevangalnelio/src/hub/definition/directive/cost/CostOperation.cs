/*
 * Common base for cost operations, letting CostOperationCollection hold them under one element
 * type.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.directive.cost
{
	public abstract class CostOperation : Propertied
	{
		public CostOperation(string name) : base(name)
		{
		}

		public CostOperation(PropertyCollection properties) : base(properties)
		{
		}
	}
}
