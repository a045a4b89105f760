namespace alnevan.galnelio.import
{
    /// <summary>
    /// Enumeration of Import Data commands.
    /// </summary>
    public enum ImportCommand
    {
        /// <summary>
        /// No command.
        /// </summary>
        None,

        /// <summary>
        /// Start import.
        /// </summary>
        StartImport,

        /// <summary>
        /// Check import status.
        /// </summary>
        CheckImportStatus
    }
}
