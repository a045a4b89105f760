/*
 * Describes a recurring scheduled item for a domain maintenance task. The constructor fixes the
 * entity definition and marks the item recurring. The parameterless constructor chains to it with
 * the Unknown task type, so TaskType is the only value that differs between items.
 */
namespace alnevan.galnelio.scheduling.DomainMaintenance
{
    public class DomainMaintenanceScheduledItem : ScheduledItem
    {
        public DomainMaintenanceSchedulerTaskType TaskType { get; set; }

        public DomainMaintenanceScheduledItem() : this(DomainMaintenanceSchedulerTaskType.Unknown)
        { }

        /// <summary>
        /// Constructor.
        /// </summary>
        public DomainMaintenanceScheduledItem(DomainMaintenanceSchedulerTaskType taskType)
        {
            this.TaskType = taskType;
            EntityDef = EntityDef = "alnevan_Scheduling.alnevan_DomainMaintenanceScheduledItem";
            ScheduleType = alnevan.galnelio.scheduling.ScheduleType.Recurring;
        }
    }
}
