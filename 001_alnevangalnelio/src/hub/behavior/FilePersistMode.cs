namespace alnevan.galnelio.hub.behavior {
  /// <summary>
  /// Mode for persisting a file 
  /// </summary>
  public enum FilePersistMode {
    /// <summary>
    /// Default (Link)
    /// </summary>
    Default,

    /// <summary>
    /// Link the file with an empty guid
    /// </summary>
    Link,

    /// <summary>
    /// Copy the file with a new guid
    /// </summary>
    Copy,

    /// <summary>
    /// Never persist the file but the attached file will not be removed.
    /// </summary>
    Discard
  }
}
