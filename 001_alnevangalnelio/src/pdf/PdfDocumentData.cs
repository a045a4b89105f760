/*
 * Value struct for page height, width, rotation and offsets; Empty is the default struct, and
 * IsEmpty is true only when all five fields are zero.
 */
namespace alnevan.galnelio.pdf
{
	public struct PdfDocumentData
	{
		public static readonly PdfDocumentData Empty = new PdfDocumentData();

		public int Height;
		public int Width;
		public int Rotation;
		public float XOffset;
		public float YOffset;

		public bool IsEmpty
		{
			get
			{
				return Height == 0 && Width == 0 && Rotation == 0 && XOffset == 0 && YOffset == 0;
			}
		}
	}
}
