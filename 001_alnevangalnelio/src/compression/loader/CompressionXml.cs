/*
 * The None text is a plain string, separate from the CompressionType.None enum member.
 */
namespace alnevan.galnelio.compression.loader
{
	/// <summary>
	/// Element name constants.
	/// </summary>
	public static class CompressionXml
	{
		public const string Compression = "Compression";
		public const string Payload = "Payload";
		public const string None = "None";
	}
}
