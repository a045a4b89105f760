namespace alnevan.galnelio.export
{
    #region ExportCommandList

    /// <summary>
    /// Provides the <see cref="alnevan.process.Command">commands</see> which can 
    /// be executed by <see cref="alnevan.galnelio.exchange.ExportService">Export Service</see>. 
    /// </summary>
    public enum ExportCommand
    {
        /// <summary>
        /// None is the default value of this enum.
        /// </summary>
        None,
        Export
    }

    #endregion ExportCommandList
}
