namespace alnevan.galnelio.data
{
  /// <summary>
  /// Defines the type of select.
  /// </summary>
  public enum SelectType
  {
    /// <summary>
    /// Select the target value as the value in the specified property path.
    /// </summary>
    Default = 0,

    /// <summary>
    /// Select the target value as the value in the specified property path.
    /// </summary>
    Path = 1,

    /// <summary>
    /// Select the target value as the result of the specified script.
    /// </summary>
    Script = 2,

    /// <summary>
    /// Select the target value as the return value of a data function.
    /// </summary>
    DataFunction = 3
  }
}
