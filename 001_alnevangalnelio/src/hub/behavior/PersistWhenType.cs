namespace alnevan.galnelio.hub.behavior {
  /// <summary>
  /// Always is the zero value, so an unset value persists every time.
  /// </summary>
  public enum PersistWhenType {
    /// <summary>
    /// Always persisted.
    /// </summary>
    Always,

    /// <summary>
    /// Persisted only if it is the primary instance.
    /// </summary>
    Primary,
  }
}
