namespace alnevan.galnelio.hub.definition {
  /// <summary>
  /// How a container'd child entities should be viewed.
  /// </summary>
  public enum HubContainerType {
    /// <summary>
    /// Default is zero, so it is the unset value.
    /// </summary>
    Default,
    Folder
  }
}
