namespace alnevan.galnelio.data
{
  /// <summary>
  /// Defines the input source for the data.
  /// </summary>
  public enum DataInputSource
  {
    /// <summary>
    /// Default setting.
    /// </summary>
    Default = 0,

    /// <summary>
    /// Manually entered.
    /// </summary>
    Manual = 1
  }
}
