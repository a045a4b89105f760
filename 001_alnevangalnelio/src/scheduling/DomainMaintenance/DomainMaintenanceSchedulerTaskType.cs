/*
 * Maintenance task kinds; Unknown is 0, which is the value of an unset field.
 */
namespace alnevan.galnelio.scheduling.DomainMaintenance
{
    public enum DomainMaintenanceSchedulerTaskType
    {
        Unknown = 0,
        InactiveUserRemoval = 1
    }
}
