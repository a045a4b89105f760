using System.IO;

namespace alnevan.galnelio.pdf
{
	/// <summary>
	/// Writes PDF and FDF text and binary stream data to a stream; text is written one byte per
	/// character. Both FDF writers (XFDF to FDF, and the markup-session one) use it.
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

		/// <param name="newLine">Ends the text with a line feed.</param>
		public void WriteString(string text, bool newLine)
		{
			WriteString(newLine ? text + "\n" : text);
		}
	}
}
