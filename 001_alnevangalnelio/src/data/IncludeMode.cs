namespace alnevan.galnelio.data
{
  /// <summary>
  /// Defines the include mode for results.
  /// </summary>
  public enum IncludeMode
  {
    /// <summary>
    /// Use the default setting.
    /// </summary>
    Default = 0,

    /// <summary>
    /// Always include the data.
    /// </summary>
    Always = 1,
  }
}
