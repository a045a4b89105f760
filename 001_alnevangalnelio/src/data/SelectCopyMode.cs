using System;

namespace alnevan.galnelio.data
{
  /// <summary>
  /// Defines the behavior for when a select contains a copy operation.
  /// </summary>
  [Flags]
  public enum SelectCopyMode
  {
    /// <summary>
    /// Do not set any copy modes.
    /// </summary>
    Default = 0,

    /// <summary>
    /// Clear the key.
    /// </summary>
    ClearKey = 1,

    /// <summary>
    /// Clear the partition id.
    /// </summary>
    ClearPartitionId = 2,

    /// <summary>
    /// Clear the client id.
    /// </summary>
    ClearClientId = 4,

    /// <summary>
    /// Generate a new client id.
    /// </summary>
    NewClientId = 8,
  }
}
