/*
 * Frequency units, with Hours at 0 and Days at 1.
 */
namespace alnevan.galnelio.automation
{
	public enum FrequencyNumberType
	{
		Hours,
		Days
	}
}
