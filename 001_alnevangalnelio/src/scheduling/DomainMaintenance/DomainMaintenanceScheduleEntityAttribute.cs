namespace alnevan.galnelio.scheduling.DomainMaintenance
{
    /// <summary>
    /// Domain maintenance scheduling entity attributes
    /// </summary>
    public class DomainMaintenanceScheduleEntityAttribute
    {
        /// <summary>
        /// An enum setting the type of the maintenance task to perform
        /// </summary>
        public const string TaskType = "TaskType";
    }
}
