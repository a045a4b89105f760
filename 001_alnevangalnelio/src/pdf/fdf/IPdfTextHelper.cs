namespace alnevan.galnelio.pdf.fdf
{
	/// <summary>
	/// Measures text the way the PDF viewer lays it out, so long free-text notes can be split into
	/// one annotation a line when written to FDF.
	/// </summary>
	public interface IPdfTextHelper
	{
		/// <summary>
		/// The height the text takes when wrapped to the given width at the given font size.
		/// </summary>
		float CalculateTextHeight(string text, float fontSize, float width);
	}
}
