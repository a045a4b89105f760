namespace alnevan.galnelio.data
{
  /// <summary>
  /// Defines the save mode for the data.
  /// </summary>
  public enum DataSourceSaveMode
  {
    /// <summary>
    /// Specifies to only include data records that are dirty (because they contain modified, added, or removed rows).
    /// </summary>
    IsDirty,

    /// <summary>
    /// Specifies to always include data.
    /// </summary>
    Always
  }
}
