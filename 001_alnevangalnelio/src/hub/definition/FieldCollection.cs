/*
 * Collection of Field objects. createField is handed to the base so that each property collection
 * in it is wrapped as a Field.
 */
namespace alnevan.galnelio.hub.definition
{
	public class FieldCollection : property.PropertiedCollection<Field>
	{
		public FieldCollection(string name) : base(name, createField)
		{
		}

		public FieldCollection(property.PropertyCollection properties) : base(properties, createField)
		{
		}

		private static Field createField(property.PropertyCollection properties)
		{
			return new Field(properties);
		}
	}
}
