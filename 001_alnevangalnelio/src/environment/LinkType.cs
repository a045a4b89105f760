namespace alnevan.galnelio.environment
{
    #region LinkType

    /// <summary>
    /// Enumerates the link types available
    /// for use in <see cref="alnevan.galnelio.environment.EnvironmentServiceCommandList.GetLink()"> 
    /// EnvironmentService Commands
    /// </see>
    /// </summary>
    public enum LinkType
    {
        /// <summary>
        /// Link kinds accepted by the link command.
        /// </summary>
        Document,
        Page,
        File,
        Folder,
        AppStart,
        QR
    }

    #endregion
}
