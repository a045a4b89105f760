namespace alnevan.galnelio.font
{
	/// <summary>
	/// The commands of the font feature; the command name is the feature and the member joined by '.'.
	/// </summary>
	public enum FontCommand
	{
		GetFontFamilyList,
		GetFontSizeList
	}
}
