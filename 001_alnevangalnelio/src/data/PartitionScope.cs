namespace alnevan.galnelio.data
{
  /// <summary>
  /// Defines the hierarchical scope of data for a partition.
  /// </summary>
  public enum PartitionScope : byte
  {
    /// <summary>
    /// Domain
    /// </summary>
    Domain = 0,

    /// <summary>
    /// Domain Partition
    /// </summary>
    DomainPartition = 1,

    /// <summary>
    /// SubPartition
    /// </summary>
    SubPartition = 2,

    /// <summary>
    /// App
    /// </summary>
    App = 3,

    /// <summary>
    /// SubPartition - Strict
    /// </summary>
    SubPartitionStrict = 4,

    Context = 5,

    ProjectGlobal = 6,

    /// <summary>
    /// Not specified
    /// </summary>
    None = 16
  }
}
