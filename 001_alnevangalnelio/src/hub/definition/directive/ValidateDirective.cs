using alnevan.galnelio.property;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.directive
{
	/// <summary>
	/// A marker step with no settings; the "Validate" name identifies it.
	/// </summary>
	[Bindable(true)]
	public class ValidateDirective : Directive
	{
		public ValidateDirective()
			: base("Validate")
		{
		}

		public ValidateDirective(PropertyCollection properties)
			: base(properties)
		{
		}

		
        private static class Names
		{
			public const string Validate = "Validate";
		}
	}
}
