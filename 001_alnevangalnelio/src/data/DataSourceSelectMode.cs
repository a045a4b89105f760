namespace alnevan.galnelio.data
{
  /// <summary>
  /// Defines the select mode for data.
  /// </summary>
  public enum DataSourceSelectMode
  {
    /// <summary>
    /// Default action.
    /// </summary>
    Data = 0,

    /// <summary>
    /// Count.
    /// </summary>
    Count = 1
  }
}
