/*
 * A system directive that prepares an asset lookup list, holding an add/update flag and a path
 * from which to import values.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.directive.system
{
	public class system_PrepareAssetLookupListDirective : Directive
	{
		public bool IsAdd()
		{
			// A missing "IsAdd" key reads as false.
			return Properties.BoolOrDefault("IsAdd", false).GetValueOrDefault();
		}

		public system_PrepareAssetLookupListDirective IsAdd(bool isAdd)
		{
			Properties.Bool("IsAdd", isAdd);
			return this;
		}

		public string ImportValuesPath()
		{
			return Properties.String("ImportValuesPath");
		}

		public system_PrepareAssetLookupListDirective ImportValuesPath(string importValuesPath)
		{
			Properties.String("ImportValuesPath", importValuesPath);
			return this;
		}

		public system_PrepareAssetLookupListDirective() : base(Names.system_PrepareAssetLookupList) { }

		public system_PrepareAssetLookupListDirective(PropertyCollection properties) : base(properties) { }

		public static class Names
		{
			public const string system_PrepareAssetLookupList = "system_PrepareAssetLookupList";
		}
	}
}
