namespace alnevan.galnelio.pdf.fdf.pdfGeneration
{
	/// <summary>
	/// Form of a colour written to PDF: a stroking (RG/G) or non-stroking (rg/g) operator, or an array.
	/// </summary>
	public enum ColorToStr
	{
		Stroking,
		NonStroking,
		Array
	}
}
