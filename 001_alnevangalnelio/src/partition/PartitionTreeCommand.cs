namespace alnevan.galnelio.partition
{
    /// <summary>
    /// The commands of the partition tree feature.
    /// </summary>
    public enum PartitionTreeCommand
    {
        FindPartition,
        FindPartitionByPath,
        GetChildren,
        GetParent,
        GetRoot
    }
}
