/*
 * A system directive for adding or updating a dynamic lookup list, which stores a value path and a
 * label path under literal keys.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.directive.system
{
	public class system_AddUpdateDynamicLookupListDirective : Directive
	{
		/// <summary>
		/// The leading space separates this suffix from the text it is appended to.
		/// </summary>
		public const string LOOKUPLIST_LABEL_SUFFIX = " LookupList";

		public string Path()
		{
			return Properties.String("Path");
		}

		public system_AddUpdateDynamicLookupListDirective Path(string path)
		{
			Properties.String("Path", path);
			return this;
		}
		public string LabelPath()
		{
			return Properties.String("LabelPath");
		}

		public system_AddUpdateDynamicLookupListDirective LabelPath(string labelPath)
		{
			Properties.String("LabelPath", labelPath);
			return this;
		}


		public system_AddUpdateDynamicLookupListDirective() : base(Names.system_AddUpdateDynamicLookupList) { }

		public system_AddUpdateDynamicLookupListDirective(PropertyCollection properties) : base(properties) { }

		/// <summary>
		/// Besides the directive name, these constants are key strings with a TMP_ prefix; the
		/// accessors above use the literals "Path" and "LabelPath" instead.
		/// </summary>
		public static class Names
		{
			public const string system_AddUpdateDynamicLookupList = "system_AddUpdateDynamicLookupList";
			public const string LOOKUPLIST = "TMP_LookupList";
			public const string LOOKUP_IS_NEW = "TMP_IsNew";
			public const string LOOKUP_IS_UPDATENEW = "TMP_IsUpdateNew";
			public const string NEW_LOOKUPLIST_VALUES = "TMP_New_LookupListValues";
			public const string EXISTING_LOOKUPLIST_VALUES = "TMP_Existing_LookupListValues";
		}

	}
}
