/*
 * Holds a rectangle's four edges in PDF order; Width and Height are derived from them and go
 * negative if Right is less than Left or Top is less than Bottom.
 */
namespace alnevan.galnelio.pdf.fdf.pdfGeneration
{
	/// <summary>
	/// A PDF rectangle, [Left Bottom Right Top].
	/// </summary>
	public class PdfRectangle
	{
		public double Left { get; set; }
		public double Bottom { get; set; }
		public double Right { get; set; }
		public double Top { get; set; }

		public PdfRectangle(double left, double bottom, double right, double top)
		{
			Left = left;
			Bottom = bottom;
			Right = right;
			Top = top;
		}

		public double Width => Right - Left;
		public double Height => Top - Bottom;
	}
}
