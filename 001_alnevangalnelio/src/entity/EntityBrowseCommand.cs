namespace alnevan.galnelio.entity
{
    /// <summary>
    /// Defines the commands for the <see cref="EntityBrowseServiceAgent"/> class.
    /// </summary>
    public enum EntityBrowseCommand
    {
        /// <summary>
        /// Browse the entity to see information about it.
        /// </summary>
        Browse
    }
}
