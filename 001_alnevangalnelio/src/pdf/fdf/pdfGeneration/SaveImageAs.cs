namespace alnevan.galnelio.pdf.fdf.pdfGeneration
{
	/// <summary>
	/// How PdfImage stores a picture: as a JPEG colour image, or its alpha channel as a grey soft mask.
	/// </summary>
	public enum SaveImageAs
	{
		Jpeg,
		TransparencyMask
	}
}
