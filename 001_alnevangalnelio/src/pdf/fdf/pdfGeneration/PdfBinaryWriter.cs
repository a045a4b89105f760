using System.IO;

namespace alnevan.galnelio.pdf.fdf.pdfGeneration
{
	/// <summary>
	/// Writes PDF text and binary stream data to a stream; text is written one byte per character.
	/// </summary>
	public class PdfBinaryWriter : BinaryWriter
	{
		public PdfBinaryWriter(Stream stream)
			: base(stream)
		{
		}

		public void WriteString(string text)
		{
			var bytes = new byte[text.Length];
			for (var i = 0; i < text.Length; i++)
				bytes[i] = (byte)text[i];
			Write(bytes);
		}
	}
}
