/*
 * An ordered collection of Field items that passes createMobileField as the factory turning each
 * stored property collection into a Field, built either by name or from existing properties.
 */
using alnevan.galnelio.property;
namespace alnevan.galnelio.mobile
{
	public class FieldCollection : alnevan.galnelio.property.PropertiedCollection<Field>
	{
		#region Private
		private static Field createMobileField( PropertyCollection properties )
		{
			return new Field( properties );
		}
		#endregion

		#region Constructors
		public FieldCollection( string name ) : base( name, createMobileField )
		{
		}

		public FieldCollection( PropertyCollection properties ) : base( properties, createMobileField )
		{
		}
		#endregion
	}
}
