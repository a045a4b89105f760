namespace alnevan.galnelio.data
{
  /// <summary>
  /// Defines the default mode for data.
  /// </summary>
  public enum DefaultModeType
  {
    /// <summary>
    /// Use the default setting behavior for the target data source.
    /// </summary>
    Default = 0,

    /// <summary>
    /// Do not include the default setting.
    /// </summary>
    None = 1,

    /// <summary>
    /// Include the default setting.
    /// </summary>
    Include = 2,

    AlwaysInclude = 3,

    IncludeIfNonNull = 4,
    Summary
  }
}
