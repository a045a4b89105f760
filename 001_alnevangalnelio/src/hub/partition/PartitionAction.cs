namespace alnevan.galnelio.hub.partition
{
    /// <summary>
    /// Folder actions available
    /// </summary>
    public enum PartitionAction
    {
        /// <summary>
        /// Resolve to consumer's action with implemented default.
        /// </summary>
        Default,

        /// <summary>
        /// Create a new project
        /// </summary>
        New,

        /// <summary>
        /// Adds the folder from a restored snapshot to the domain. 
        /// </summary>
        /// <remarks>
        /// Adds the folder after merging any existing folder in the domain with
        /// the same name. Items in the snapshot folder are put into similarly 
        /// named folders named if they already exist.
        /// </remarks>
        Add,

        /// <summary>
        /// Copy folder to a remote domain.
        /// </summary>
        Copy,

        /// <summary>
        /// Moves the folder to different parent folder or Favorite folder. 
        /// </summary>
        Move,

        /// <summary>
        /// Remove folder from domain.
        /// </summary>
        Remove, 

        /// <summary>
        /// Release folder.
        /// </summary>
        Release,

        /// <summary>
        /// Make point in time snapshot of folder.
        /// </summary>
        Snapshot,
    }
}
