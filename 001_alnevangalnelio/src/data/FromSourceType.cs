using System;
using Newtonsoft.Json;

namespace alnevan.galnelio.data
{
  /// <summary>
  /// Defines the source that a select item is sourced from.
  /// </summary>
  [Flags]
  public enum FromSourceType
  {
    /// <summary>
    /// Marked Flags, but values are sequential 0 to 5, so combining them gives other members; e.g.
    /// DataSource | LookupList equals Feature.
    /// </summary>
    Entity = 0,

    DataSource = 1,

    LookupList = 2,

    Feature = 3,

    Script = 4,

    None = 5,

    QueryEntity = 6
  }
}
