/*
 * A system directive for adding or updating an asset class, with one flag that chooses between add
 * and update.
 */
using System.ComponentModel;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.directive.system
{
	[Bindable(false)]
	public class system_AddUpdateAssetClassDirective : Directive
	{
		public bool IsAdd()
		{
			// A missing "IsAdd" key reads as false.
			return Properties.BoolOrDefault("IsAdd", false).GetValueOrDefault();
		}

		public system_AddUpdateAssetClassDirective IsAdd(bool isAdd)
		{
			Properties.Bool("IsAdd", isAdd);
			return this;
		}

		public system_AddUpdateAssetClassDirective() : base(Names.system_AddUpdateAssetClass) { }

		public system_AddUpdateAssetClassDirective(PropertyCollection properties) : base(properties) { }

		public static class Names
		{
			public const string system_AddUpdateAssetClass = "system_AddUpdateAssetClass";
		}
	}
}
