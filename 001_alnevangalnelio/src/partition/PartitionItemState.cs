namespace alnevan.galnelio.partition
{
    /// <summary>
    /// The state of a partition item.
    /// </summary>
    public enum PartitionItemState
    {
        Default,
        Live
    }
}
