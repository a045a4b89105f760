using System;

namespace alnevan.galnelio.data
{
  /// <summary>
  /// Defines the type of access for the data source.
  /// </summary>
  [Flags]
  public enum DataSourceAccessType
  {
    /// <summary>
    /// Access to read from the data source.
    /// </summary>
    Read = 0x01,

    /// <summary>
    /// Access to write to the data source.
    /// </summary>
    Write = 0x02
  }
}
