namespace alnevan.galnelio.data
{
  /// <summary>
  /// Define the data state for the data.
  /// </summary>
  public enum DataState
  {
    /// <summary>
    /// Default setting.
    /// </summary>
    Default = 0,

    /// <summary>
    /// Data is unmodified.
    /// </summary>
    Unmodified = 1,

    /// <summary>
    /// Data is modified.
    /// </summary>
    Modified = 2
  }
}
