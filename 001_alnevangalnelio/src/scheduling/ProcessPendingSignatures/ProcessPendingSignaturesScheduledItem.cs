/*
 * Scheduled item with no extra state; its constructor sets a fixed entity definition name and the
 * Recurring type.
 */
using alnevan.galnelio.scheduling;

namespace alnevan.galnelio.scheduling.ProcessPendingSignatures
{
	public class ProcessPendingSignaturesScheduledItem : ScheduledItem
	{
		public ProcessPendingSignaturesScheduledItem()
		{
			EntityDef = "alnevan_SecureSignature.alnevan_ProcessPendingSignaturesScheduledItem";
			ScheduleType = ScheduleType.Recurring;
		}
	}
}
