namespace alnevan.galnelio.pdf.fdf.pdfGeneration
{
	/// <summary>
	/// The document the generated PDF objects belong to; it holds the scale from user units to points.
	/// </summary>
	public class PdfDocument
	{
		/// <summary>
		/// Points per user unit.
		/// </summary>
		public double ScaleFactor { get; }

		public PdfDocument(double scaleFactor)
		{
			ScaleFactor = scaleFactor;
		}

		/// <summary>
		/// An FDF carries annotation coordinates in PDF points already, so the scale is 1.
		/// </summary>
		public static PdfDocument DocumentForFdf()
		{
			return new PdfDocument(1.0);
		}
	}
}
