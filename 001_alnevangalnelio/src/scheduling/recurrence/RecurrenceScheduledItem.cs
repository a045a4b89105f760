/*
 * Recurring scheduled item naming an app and a recurrence, with a disabled flag; its constructor
 * fixes the entity definition name.
 */
using alnevan.galnelio.scheduling;

namespace alnevan.galnelio.scheduling.recurrence
{
	public class RecurrenceScheduledItem : ScheduledItem
	{
		public RecurrenceScheduledItem()
		{
			EntityDef = "alnevan_Scheduling.alnevan_Recurrence";
			ScheduleType = ScheduleType.Recurring;
		}
		#region Properties

		public string AppName { get; set; }
		public string RecurrenceName { get; set; }
		public bool RecurrenceDisabled { get; set; }

		#endregion
	}
}
