namespace alnevan.galnelio.common
{
	/// <summary>
	/// The expected format to retrieve a given resource in.
	/// </summary>
	public enum ResourceFormat
	{
		/// <summary>
		/// Default = 0; other formats follow in declaration order.
		/// </summary>
		Default = 0,		
		SmallThumbnail,
		MediumThumbnail,
		LargeThumbnail,		
		Pdf,
		Xod,
		Xps,
		Csv,
		Xlsx,
		SourceData,
		Json,
		Txt,
	}
}
