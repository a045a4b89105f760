namespace alnevan.galnelio.deletedlist
{
    /// <summary>
    /// Holds the commands for the cross application DeletedList service
    /// </summary>
    public enum DeletedListCommand
    {
        /// <summary>
        /// Retrieves a list with deleted items from the source commands
        /// </summary>
        GetDeletedListItemViews
    }
}
