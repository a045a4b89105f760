/*
 * Maps a property collection to the validation subclass named by its PropertyName; any name other
 * than the three matched yields null rather than an exception.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.validation;

public static class ValidationFactory
{
	public static Validation? CreateValidation(PropertyCollection properties)
	{
		switch (properties.PropertyName)
		{
			case IsRequired.Names.IsRequired:
				return new IsRequired(properties);
			case IsUnique.Names.IsUnique:
				return new IsUnique(properties);
			case CustomValidation.Names.CustomValidation:
				return new CustomValidation(properties);
			default:
				return null;
		}
	}
}
