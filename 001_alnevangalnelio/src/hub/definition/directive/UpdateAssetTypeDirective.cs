/*
 * Declares the "UpdateAssetType" directive, which has no settings of its own. Unlike its sibling
 * directives, it is marked Bindable(false).
 */
using alnevan.galnelio.property;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.directive
{
	[Bindable(false)]
	public class UpdateAssetTypeDirective : Directive
	{
		public UpdateAssetTypeDirective()
			: base("UpdateAssetType")
		{
		}

		public UpdateAssetTypeDirective(PropertyCollection properties)
			: base(properties)
		{
		}

		internal static class Names
		{
			public const string UpdateAssetType = "UpdateAssetType";
		}
	}
}
