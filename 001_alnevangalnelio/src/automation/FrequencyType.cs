/*
 * Recurrence frequencies Daily, Weekly, Monthly and Yearly, numbered 0 to 3.
 */
namespace alnevan.galnelio.automation
{
	public enum FrequencyType
	{
		Daily,
		Weekly,
		Monthly,
		Yearly
	}
}
