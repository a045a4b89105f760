namespace alnevan.galnelio.partition
{
    /// <summary>
    /// The commands of the partition feature.
    /// </summary>
    public enum PartitionCommand
    {
        GetInfo,
        GetItem,
        GetItems,
        GetMenu,
        GetRecentItems,
        GetStartupPartitionForAccount,
        MoveItem,
        SaveLastPartitionForAccount,
        SaveRecentItems
    }
}
