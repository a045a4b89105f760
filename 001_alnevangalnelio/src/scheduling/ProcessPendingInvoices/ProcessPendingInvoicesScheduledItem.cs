/*
 * Concrete scheduled item whose constructor fixes its entity definition name and marks it
 * Recurring, adding no other state.
 */
using alnevan.galnelio.scheduling;

namespace alnevan.galnelio.scheduling.ProcessPendingInvoices
{
	public class ProcessPendingInvoicesScheduledItem : ScheduledItem
	{
		public ProcessPendingInvoicesScheduledItem()
		{
			EntityDef = "alnevan_Scheduling.alnevan_ProcessPendingInvoicesScheduledItem";
			ScheduleType = ScheduleType.Recurring;
		}
	}
}
