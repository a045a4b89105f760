/*
 * January is 0 here, whereas DateTime.Month gives 1 for January.
 */
namespace alnevan.galnelio.automation
{
	public enum Month
	{
		January,
		February,
		March,
		April,
		May,
		June,
		July,
		August,
		September,
		October,
		November,
		December
	}
}
