/*
 * Declares the "VoidElectronicSignature" directive, which has no settings of its own. One
 * constructor names a new directive; the other wraps an existing property collection.
 */
using alnevan.galnelio.property;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.directive
{
	[Bindable(true)]
	public class VoidElectronicSignatureDirective : Directive
	{
		public VoidElectronicSignatureDirective()
			: base("VoidElectronicSignature")
		{
		}

		public VoidElectronicSignatureDirective(PropertyCollection properties)
			: base(properties)
		{
		}

		private static class Names
		{
			public const string VoidElectronicSignature = "VoidElectronicSignature";
		}
	}
}
