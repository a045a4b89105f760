/*
 * Marks the system step that deletes an asset attribute; it has no settings of its own.
 */
using System.ComponentModel;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.directive.system
{
	[Bindable(false)]
	public class system_DeleteAssetAttributeDirective : Directive
	{
		public system_DeleteAssetAttributeDirective() : base(Names.system_DeleteAssetAttribute) { }

		public system_DeleteAssetAttributeDirective(PropertyCollection properties) : base(properties) { }
		public static class Names
		{
			public const string system_DeleteAssetAttribute = "system_DeleteAssetAttribute";
		}
	}
}
