namespace alnevan.galnelio.hub.definition.chronicle {
  /// <summary>
  /// Default is zero, so it is the unset value.
  /// </summary>
  public enum ChronicleEngineType {
    Default,

    /// <summary>
    /// The instance is the date.
    /// </summary>
    Instance,

    /// <summary>
    /// The temporal value comes from options.
    /// </summary>
    Temporal
  }
}
