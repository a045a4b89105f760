/*
 * Field entry that refers to a field definition through the string stored under FieldDef. It is
 * built fresh under the Field name or over an existing property collection, and its setter returns
 * the same Field for chaining.
 */
namespace alnevan.galnelio.hub.definition
{
	public class Field : property.Propertied
	{
		#region FieldDef

		public string FieldDef()
		{
			return Properties.String(Names.FieldDef);
		}

		public Field FieldDef(string fieldDef)
		{
			Properties.String(Names.FieldDef, fieldDef);

			return this;
		}
		#endregion
		#region constructors

		public Field() : base(Names.Field)
		{
		}

		public Field(property.PropertyCollection properties) : base(properties)
		{
		}
		#endregion
		#region internals

		static class Names
		{
			public const string Field = "Field";

			public const string FieldDef = "FieldDef";
		}
		#endregion
	}
}
