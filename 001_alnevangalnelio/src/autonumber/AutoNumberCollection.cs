/*
 * Property-backed list of AutoNumber items, each built by createAutoNumber over its own property
 * set, either under a new name or over existing properties.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.autonumber
{
	public class AutoNumberCollection : PropertiedCollection<AutoNumber>
	{
		public AutoNumberCollection(string name) : base(name, createAutoNumber) { }
		public AutoNumberCollection(PropertyCollection properties) : base(properties, createAutoNumber) { }
		private static AutoNumber createAutoNumber(PropertyCollection properties)
		{
			return new AutoNumber(properties);
		}
	}
}
