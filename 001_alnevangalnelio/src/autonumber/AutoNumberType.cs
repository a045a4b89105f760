/*
 * Numbering modes, with Auto at 0 and Manual at 3.
 */
namespace alnevan.galnelio.autonumber
{
	public enum AutoNumberType
	{
		Auto,
		AutoSuggest,
		AutoSuggestNextWholeNumber,
		Manual
	}
}
