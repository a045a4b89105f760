using alnevan.galnelio.property;

namespace alnevan.galnelio.font
{
	/// <summary>
	/// Represents a collection of FontSizeInfo instances.
	/// </summary>
	public class FontSizeInfoCollection : PropertiedCollection<FontSizeInfo>
	{
		/// <summary>
		/// Constructs an instance with the specified collection name.
		/// </summary>
		/// <param name="name">Name of the collection.</param>
		public FontSizeInfoCollection( string name )
			: base( name, createDefaultFontSizeInfo )
		{
		}

		/// <summary>
		/// Constructs an instance using the specified properties.
		/// </summary>
		/// <param name="properties">Initial property collection.</param>
		public FontSizeInfoCollection( PropertyCollection properties )
			: base( properties, createDefaultFontSizeInfo )
		{
		}

		/// <summary>
		/// Factory handed to the base collection to turn each element's property collection into a
		/// FontSizeInfo; it is static, so it captures no instance state.
		/// </summary>
		private static FontSizeInfo createDefaultFontSizeInfo( PropertyCollection properties )
		{
			return new FontSizeInfo( properties );
		}
	}
}
