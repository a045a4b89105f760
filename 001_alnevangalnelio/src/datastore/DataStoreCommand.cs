namespace alnevan.galnelio.datastore
{
    /// <summary>
    /// Defines the commands for the <see cref="DataStoreServiceAgent"/> class.
    /// </summary>
    public enum DataStoreCommand
    {
        /// <summary>
        /// Get the structure of the tables in the DataStore as well as information related to the build schedule.
        /// </summary>
        GetConfiguration,

        /// <summary>
        /// Save the structure of the tables in the DataStore as well as information related to the build schedule.
        /// </summary>
        SaveConfiguration,

        /// <summary>
        /// Rebuild DataStore instance.
        /// </summary>
        Rebuild,

        /// <summary>
        /// Rebuild partition to DataStore instance.
        /// </summary>
        RebuildPartition,

        /// <summary>
        /// Change the database password for accessing the DataStore database.
        /// </summary>
        ChangePassword
    }
}
