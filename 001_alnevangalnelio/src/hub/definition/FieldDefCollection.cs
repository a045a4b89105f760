/*
 * Collection of FieldDef entries. createFieldDef is passed to the base so each property collection
 * in it comes back wrapped as a FieldDef, whether the collection is new and named or wraps
 * existing properties.
 */
namespace alnevan.galnelio.hub.definition
{
	public class FieldDefCollection : property.PropertiedCollection<FieldDef>
	{
		public FieldDefCollection(string name) : base(name, createFieldDef)
		{
		}

		public FieldDefCollection(property.PropertyCollection properties) : base(properties, createFieldDef)
		{
		}

		private static FieldDef createFieldDef(property.PropertyCollection properties)
		{
			return new FieldDef(properties);
		}
	}
}
