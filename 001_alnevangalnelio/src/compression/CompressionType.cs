namespace alnevan.galnelio.compression
{
	/// <summary>
	/// Enumerations of Compression type.
	/// </summary>
	public enum CompressionType
	{
		/// <summary>
		/// Unknown = 0 differs from None, which means explicitly uncompressed.
		/// </summary>
		Unknown = 0, 
		None, 
		GZip,
	}
}
