using alnevan.galnelio.property;

namespace alnevan.galnelio.font
{
	/// <summary>
	/// Represents a collection of FontFamilyInfo instances.
	/// </summary>
	public class FontFamilyInfoCollection : PropertiedCollection<FontFamilyInfo>
	{
		/// <summary>
		/// Constructs an instance with the specified collection name.
		/// </summary>
		/// <param name="name">Name of the collection.</param>
		public FontFamilyInfoCollection( string name )
			: base( name, createDefaultFontFamilyInfo )
		{
		}

		/// <summary>
		/// Constructs an instance using the specified properties.
		/// </summary>
		/// <param name="properties">Initial property collection.</param>
		public FontFamilyInfoCollection( PropertyCollection properties )
			: base( properties, createDefaultFontFamilyInfo )
		{
		}

		/// <summary>
		/// Factory handed to the base collection to turn each element's property collection into a
		/// FontFamilyInfo; it is static, so it captures no instance state.
		/// </summary>
		private static FontFamilyInfo createDefaultFontFamilyInfo( PropertyCollection properties )
		{
			return new FontFamilyInfo( properties );
		}
	}
}
