namespace alnevan.galnelio.hub.partition
{
    /// <summary>
    /// Folder actions available
    /// </summary>
    public enum FolderAction
    {
        /// <summary>
        /// Resolve to consumer's action with implemented default.
        /// </summary>
        Default,

        /// <summary>
        /// Create new folder.
        /// </summary>
        New,

        /// <summary>
        /// Copy folder.
        /// </summary>
        Copy,

        /// <summary>
        /// Move folder.
        /// </summary>
        Move,

        /// <summary>
        /// Remove folder.
        /// </summary>
        Delete,

        /// <summary>
        /// Rename folder.
        /// </summary>
        Rename
    }
}
