/*
 * A uniqueness constraint; naming itself as T lets the inherited Name and PartitionScope setters
 * chain with this type.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.dataconstraint
{
	public class UniqueDataConstraint : DataConstraint<UniqueDataConstraint>
	{
		public UniqueDataConstraint (PropertyCollection properties)
			: base(properties) { }
	}
}
