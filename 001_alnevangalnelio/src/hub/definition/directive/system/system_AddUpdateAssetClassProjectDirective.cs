/*
 * A system directive for adding or updating an asset class project, with one flag that chooses
 * between add and update.
 */
using System.ComponentModel;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.directive.system
{
	[Bindable(false)]
	public class system_AddUpdateAssetClassProjectDirective : Directive
	{
		public bool IsAdd()
		{
			// A missing "IsAdd" key reads as false.
			return Properties.BoolOrDefault("IsAdd", false).GetValueOrDefault();
		}

		public system_AddUpdateAssetClassProjectDirective IsAdd(bool isAdd)
		{
			Properties.Bool("IsAdd", isAdd);
			return this;
		}

		public system_AddUpdateAssetClassProjectDirective() : base(Names.system_AddUpdateAssetClassProject) { }

		public system_AddUpdateAssetClassProjectDirective(PropertyCollection properties) : base(properties) { }

		public static class Names
		{
			public const string system_AddUpdateAssetClassProject = "system_AddUpdateAssetClassProject";
		}
	}
}
