/*
 * Run once or multiple times; Once is 0.
 */
namespace alnevan.galnelio.automation
{
	public enum OccurrenceType
	{
		Once,
		Multiple
	}
}
