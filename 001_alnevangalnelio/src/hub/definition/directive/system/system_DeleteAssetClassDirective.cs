/*
 * Marks the system step that deletes an asset class; it has no settings of its own.
 */
using System.ComponentModel;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.directive.system
{
	[Bindable(false)]
	public class system_DeleteAssetClassDirective : Directive
	{
		public system_DeleteAssetClassDirective() : base(Names.system_DeleteAssetClass) { }

		public system_DeleteAssetClassDirective(PropertyCollection properties) : base(properties) { }

		public static class Names
		{
			public const string system_DeleteAssetClass = "system_DeleteAssetClass";
		}
	}
}
