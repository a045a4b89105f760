/*
 * Recurring report scheduled item that, unlike the others here, creates both schedules at
 * construction, each starting From the current UTC time, and carries a report subscription id.
 */
using System;
using alnevan.galnelio.hub;
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.resourcebuilder;

namespace alnevan.galnelio.scheduling.report
{
	public class ExecuteReportScheduledItem : ScheduledItem
	{
		public ExecuteReportScheduledItem()
		{
			EntityDef = "alnevan_Scheduling.alnevan_ExecuteReportScheduledItem";
			ScheduleType = ScheduleType.Recurring;
			InitialSchedule = new Schedule();
			// UtcNow is read separately for each schedule, so the two From values may differ
			// slightly.
			InitialSchedule.From = System.DateTime.UtcNow;
			RecurringSchedule = new Schedule();
			RecurringSchedule.From = System.DateTime.UtcNow;
		}
		#region Properties

		public  long ReportSubscriptionId { get; set; }

		#endregion

	}
}
