using System;

namespace alnevan.galnelio.data
{
  /// <summary>
  /// Defines the child partition mode for the scope of data to retrieve from child partitions of the target partition.
  /// </summary>
  [Flags]
  public enum DataSourceChildPartitionMode
  {
    /// <summary>
    /// Flag bits 2, 4 and 8; All is 0x0E, i.e. 2|4|8, and bit 1 is unused.
    /// </summary>
    Default = 0,
    IncludeDomainPartitions = 0x02,
    IncludeSubPartitions = 0x04,
    IncludeAppPartitions = 0x08,
    All = 0x0E
  }
}
