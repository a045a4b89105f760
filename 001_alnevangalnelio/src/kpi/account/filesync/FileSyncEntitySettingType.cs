namespace alnevan.galnelio.kpi.account.filesync
{
    /// <summary>
    /// Operation level setting to index calls to the entity associated
    /// </summary>
    public enum FileSyncEntitySettingType
    {
        /// <summary>
        /// Indicates the setting entity is associated with a folder
        /// </summary>
        Folder,
        /// <summary>
        /// Indicates the setting entity is associated with a file
        /// </summary>
        File
    }
}
