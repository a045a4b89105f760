using alnevan.galnelio.property;

namespace alnevan.galnelio.font
{
	/// <summary>
	/// Represents information about a font size.
	/// </summary>
	public class FontSizeInfo : Propertied
	{
		/// <summary>
		/// Constructs an instance with default values.
		/// </summary>
		public FontSizeInfo()
			: base( Names.FontSizeInfo )
		{
		}

		/// <summary>
		/// Constructs an instance using the specified properties.
		/// </summary>
		/// <param name="properties">Initial property collection.</param>
		public FontSizeInfo( PropertyCollection properties )
			: base( properties )
		{
		}

		/// <summary>
		/// A font size value.
		/// </summary>
		public string FontSize()
		{
			// The size is kept as a string, not a number, so values come back exactly as stored.
			return Properties.String( Names.FontSize );
		}

		/// <summary>
		/// Sets the font size.
		/// </summary>
		/// <param name="fontSize">The font size.</param>
		/// <returns>The FontSizeInfo instance.</returns>
		public FontSizeInfo FontSize( string fontSize )
		{
			// Returns this instance so calls can be chained.
			Properties.String( Names.FontSize, fontSize );
			return this;
		}

		/// <summary>
		/// Property names used by FontSizeInfo.
		/// </summary>
		private static class Names
		{
			/// <summary>
			/// Name used for the FontSizeInfo instances.
			/// </summary>
			public const string FontSizeInfo = "FontSizeInfo";

			/// <summary>
			/// Individual property.
			/// </summary>
			public const string FontSize = "FontSize";
		}
	}
}
