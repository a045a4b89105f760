/*
 * Import column for the CostUnitValue type that pairs a status path with a CostUnitValueName and
 * derives a default attribute name from the two.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.import
{
	public class CostUnitValueColumn : ImportColumn
	{
		private const string _defaultStatusAttribute = "Status";
		
		public string StatusPath()
		{
			// Unset reads as "Status", as in CostStatusColumn.
			return Properties.String("StatusPath") ?? _defaultStatusAttribute;
		}
		public CostUnitValueColumn StatusPath(string name)
		{
			Properties.String("StatusPath", name);
			return this;
		}
		
		public CostUnitValueName ValueName()
		{
			return Properties.EnumOrDefault<CostUnitValueName>("ValueName", CostUnitValueName.None);
		}
		public CostUnitValueColumn ValueName(CostUnitValueName valueName)
		{
			Properties.Enum<CostUnitValueName>("ValueName", valueName);
			return this;
		}

		public override string AttributeName()
		{
			// The fallback concatenates the raw stored StatusPath and ValueName, not the getters,
			// so the "Status" default is not applied; with StatusPath "Open" and no ValueName the
			// result is "_Open_", and with neither set it is "__".
			return Properties.String(ImportColumn.Names.AttributeName) ?? "_" + Properties.String("StatusPath") + "_" + Properties.String("ValueName");
		}

        public CostUnitValueColumn()
            : base(Names.CostUnitValue)
		{
		}

		public CostUnitValueColumn(PropertyCollection properties)
			: base(properties)
		{
		}

		public static new class Names 
		{
			public const string CostUnitValue = "CostUnitValue";
		}
	}
}
