namespace alnevan.galnelio.pdf.fdf.pdfGeneration
{
	/// <summary>
	/// What a numbered PDF object holds.
	/// </summary>
	public enum ObjectType
	{
		Other,
		Dictionary,
		Stream
	}
}
