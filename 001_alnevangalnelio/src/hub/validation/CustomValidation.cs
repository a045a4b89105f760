/*
 * A validation whose default message key is not fixed but stored in its own properties under
 * "DefaultMessageKey", so each instance can carry its own key; ValidationFactory builds it from
 * properties named "CustomValidation".
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.validation
{
	public class CustomValidation : Validation
	{
		public CustomValidation() : base(Names.CustomValidation)
		{
		}

		public CustomValidation(PropertyCollection properties) : base(properties)
		{
		}
		
		public override string? DefaultMessageKey()
		{
			return Properties.String("DefaultMessageKey");
		}

		public CustomValidation DefaultMessageKey(string? messageKey)
		{
			Properties.String("DefaultMessageKey", messageKey);
			return this;
		}

		public static class Names
		{
			public const string CustomValidation = "CustomValidation";
		}
	}
}
