namespace alnevan.galnelio.file
{
	/// <summary>
	/// The flavour of a CompositePdfItem: a single PDF file, a composite PDF file, or a blank sheet.
	/// </summary>
	public enum CompositePdfItemState
	{
		Individual,
		Composite,
		Empty
	}
}
