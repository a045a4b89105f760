namespace alnevan.galnelio.hub.definition.directive {
  /// <summary>
  /// Up is zero, so an unset direction means child to parent, not None.
  /// </summary>
  public enum Direction {
    /// <summary>
    /// A route from a child to a parent entity, like file-to-project, issue-to-program, etc.
    /// </summary>
    Up,

    /// <summary>
    /// A route from a parent to a child entity, like program-to-issue, etc.
    /// </summary>
    Down,

    /// <summary>
    /// A default route from a source partition to a target partition.
    /// </summary>
    None,

    /// <summary>
    /// The current partition where the parent hubDef resides.
    /// </summary>
    Current,

    /// <summary>
    /// Derives the navigation from the binding source entity def and the target entity def.
    /// </summary>
    BindingSource,
    /// <summary>
    /// Process and HubDef are further route kinds.
    /// </summary>
    Process,
    HubDef
  }
}
