namespace alnevan.galnelio.partition
{
    /// <summary>
    /// The icon a partition item shows.
    /// </summary>
    public enum PartitionItemIcon
    {
        Default
    }
}
