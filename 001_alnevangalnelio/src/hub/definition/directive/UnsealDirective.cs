/*
 * Declares the settings-free "Unseal" directive, which is either newly named or built over an
 * existing property collection.
 */
using alnevan.galnelio.property;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.directive
{
	[Bindable(true)]
	public class UnsealDirective : Directive
	{
		public UnsealDirective()
			: base("Unseal")
		{
		}

		public UnsealDirective(PropertyCollection properties)
			: base(properties)
		{
		}

		internal static class Names
		{
			public const string Unseal = "Unseal";
		}
	}
}
