using alnevan.galnelio.property;

namespace alnevan.galnelio.font
{
	/// <summary>
	/// Represents information about a font family.
	/// </summary>
	public class FontFamilyInfo : Propertied
	{
		/// <summary>
		/// Constructs an instance with default values.
		/// </summary>
		public FontFamilyInfo()
			: base( Names.FontFamilyInfo )
		{
		}

		/// <summary>
		/// Constructs an instance using the specified properties.
		/// </summary>
		/// <param name="properties">Initial property collection.</param>
		public FontFamilyInfo( PropertyCollection properties )
			: base( properties )
		{
		}

		/// <summary>
		/// The font family name.
		/// </summary>
		public string FontFamilyName()
		{
			// Overloads without an argument read a property. Overloads with an argument write it
			// and return this instance, so setters can be chained.
			return Properties.String( Names.FontFamilyName );
		}

		/// <summary>
		/// Sets the font family name.
		/// </summary>
		/// <param name="fontFamilyName">The font family name.</param>
		/// <returns>The FontFamilyInfo instance.</returns>
		public FontFamilyInfo FontFamilyName( string fontFamilyName )
		{
			Properties.String( Names.FontFamilyName, fontFamilyName );
			return this;
		}

		/// <summary>
		/// The font name, localized using the Culture Code specified for the operation.
		/// </summary>
		public string FontNameLocalized()
		{
			return Properties.String( Names.FontNameLocalized );
		}

		/// <summary>
		/// Sets the localized font name.
		/// </summary>
		/// <param name="fontNameLocalized">The localized font name.</param>
		/// <returns>The FontFamilyInfo instance.</returns>
		public FontFamilyInfo FontNameLocalized( string fontNameLocalized )
		{
			Properties.String( Names.FontNameLocalized, fontNameLocalized );
			return this;
		}

		/// <summary>
		/// Property names used by FontFamilyInfo.
		/// </summary>
		private static class Names
		{
			/// <summary>
			/// Name used for the FontFamilyInfo instances.
			/// </summary>
			public const string FontFamilyInfo = "FontFamilyInfo";

			/// <summary>
			/// Individual properties.
			/// </summary>
			public const string FontFamilyName = "FontFamilyName";
			/// <summary>
			/// These strings are the keys in the property collection; renaming one stops values
			/// stored under the old key from being read.
			/// </summary>
			public const string FontNameLocalized = "FontNameLocalized";
		}
	}
}
