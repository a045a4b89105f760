/*
 * A property-backed list of validation rules that rebuilds each item through
 * ValidationFactory.CreateValidation, which picks the subclass from the item's property name.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.validation
{
	public class ValidationCollection : PropertiedCollection<Validation>
	{
		public ValidationCollection(string name) : base(name, ValidationFactory.CreateValidation)
		{
		}

		public ValidationCollection(PropertyCollection properties) : base(properties, ValidationFactory.CreateValidation)
		{
		}
	}
}
