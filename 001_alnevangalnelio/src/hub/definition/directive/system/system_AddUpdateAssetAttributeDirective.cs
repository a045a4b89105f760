/*
 * A system directive for adding or updating an asset attribute, with one flag that chooses between
 * add and update.
 */
using System.ComponentModel;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.directive.system
{
	[Bindable(false)]
	public class system_AddUpdateAssetAttributeDirective : Directive
	{
		public bool IsAdd()
		{
			// A missing "IsAdd" key reads as false.
			return Properties.BoolOrDefault("IsAdd", false).GetValueOrDefault();
		}

		public system_AddUpdateAssetAttributeDirective IsAdd(bool isAdd)
		{
			Properties.Bool("IsAdd", isAdd);
			return this;
		}

		public system_AddUpdateAssetAttributeDirective() : base(Names.system_AddUpdateAssetAttribute) { }

		public system_AddUpdateAssetAttributeDirective(PropertyCollection properties) : base(properties) { }

		public static class Names
		{
			public const string system_AddUpdateAssetAttribute = "system_AddUpdateAssetAttribute";
		}
	}
}
