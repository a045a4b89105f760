/*
 * Recurring scheduled item carrying an EntityData payload; its constructor fixes an entity
 * definition name outside the alnevan_Scheduling prefix most other items use.
 */
using alnevan.galnelio.hub.entity;

namespace alnevan.galnelio.scheduling.recertification
{
	public class RecertificationScheduledItem : ScheduledItem
	{
		#region Properties

		public EntityData RecertificationEntityData { get; set; }

		#endregion

		#region Constructors

		public RecertificationScheduledItem()
		{
			EntityDef = "alnevan_AdminUserRecertification.RecertificationScheduledItem";
			ScheduleType = ScheduleType.Recurring;
		}
		#endregion
	}
}
