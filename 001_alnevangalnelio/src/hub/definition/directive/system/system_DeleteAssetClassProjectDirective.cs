/*
 * Marks the system step that deletes an asset class project; it has no settings of its own.
 */
using System.ComponentModel;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.directive.system
{
	[Bindable(false)]
	public class system_DeleteAssetClassProjectDirective : Directive
	{
		public system_DeleteAssetClassProjectDirective() : base(Names.system_DeleteAssetClassProject) { }

		public system_DeleteAssetClassProjectDirective(PropertyCollection properties) : base(properties) { }

		public static class Names
		{
			public const string system_DeleteAssetClassProject = "system_DeleteAssetClassProject";
		}
	}
}
