namespace alnevan.galnelio.scheduling.executescript
{
    /// <summary>
    /// Entity definition names for script scheduled items.
    /// </summary>
    public class ExecuteScriptEntityDef
    {
        /// <summary>
        /// Execute Script Scheduled Item Entity
        /// </summary>
        public const string ExecuteScriptScheduledItem = @"alnevan_Scheduling.alnevan_ExecuteScriptScheduledItem";
    }
}
