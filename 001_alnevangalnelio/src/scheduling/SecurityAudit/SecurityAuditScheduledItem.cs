/*
 * Scheduled item carrying a SecurityAuditScheduledItemType; its constructor fixes the entity
 * definition name and makes the item Recurring.
 */
namespace alnevan.galnelio.scheduling.SecurityAudit
{
	public class SecurityAuditScheduledItem : ScheduledItem
	{
		#region Properties

		public SecurityAuditScheduledItemType Type { get; set; }

		#endregion

		#region Constructors

		public SecurityAuditScheduledItem()
		{
			this.EntityDef = "alnevan_Scheduling.alnevan_SecurityAuditScheduledItem";
			this.ScheduleType = alnevan.galnelio.scheduling.ScheduleType.Recurring;
		}
		#endregion
	}
}
