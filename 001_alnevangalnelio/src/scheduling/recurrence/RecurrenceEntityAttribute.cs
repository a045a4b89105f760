/*
 * Three string constants, each equal to its identifier and to a property name on
 * RecurrenceScheduledItem.
 */
namespace alnevan.galnelio.scheduling.recurrence
{
	public class RecurrenceEntityAttribute
	{
		public const string AppName = "AppName";
		public const string RecurrenceName = "RecurrenceName";
		public const string RecurrenceDisabled = "RecurrenceDisabled";
	}
}
