/*
 * Scheduled item with no added state; its constructor fixes the entity definition name and sets
 * the Recurring type.
 */
using alnevan.galnelio.scheduling;

namespace alnevan.galnelio.scheduling.Weather
{
	public class WeatherConditionIntakeScheduledItem : ScheduledItem
	{
		public WeatherConditionIntakeScheduledItem()
		{
			EntityDef = "alnevan_Scheduling.alnevan_WeatherConditionIntakeScheduledItem";
			ScheduleType = ScheduleType.Recurring;
		}
	}
}
