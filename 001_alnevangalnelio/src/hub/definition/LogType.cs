namespace alnevan.galnelio.hub.definition {
  /// <summary>
  /// Equivalent to the archaic LogType attribute.  If LogSelect is Manual in accessLevel.xml
  /// then what the target is will be determined by the domain administrator at runtime.
  /// </summary>
  public enum LogType {
    /// <summary>
    /// The default log structure.  Typically, a partition tree.
    /// </summary>
    Default,

    /// <summary>
    /// A Partition Tree structure.  Used typically on Domain Administrator lists.
    /// </summary>
    PartitionTree,

    /// <summary>
    /// A Flat Folder structure.
    /// </summary>
    FlatFolder,

    /// <summary>
    /// A single entity form.  The LogSelect attribute of the accessLevel.xml may define a hierarchical log,
    /// which is actually just a single form.
    /// </summary>
    Form,

    /// <summary>
    /// A container (or table of contents) of a hub def or list.  The LogSelect of the accessLevel.xml must define
    /// a hub def or list.
    /// </summary>
    Container,

    /// <summary>
    /// A Tree structure.
    /// </summary>
    Tree
  }
}
