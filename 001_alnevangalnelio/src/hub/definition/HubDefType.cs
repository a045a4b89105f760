namespace alnevan.galnelio.hub.definition {
  public enum HubDefType {
    /// <summary>
    /// The extended information is not used.  The entityDef is used for starting, etc.
    /// </summary>
    Default,

    /// <summary>
    /// Uses the entity attribute DataDefName or TransportDataDefName, or the entityDef
    /// and path, to define the actual hubDef to use. If not set then the entityDef is
    /// used.  If it can't be resolved then an explicit entity def with Extend=true may
    /// be used.
    /// </summary>
    Explicit
  }
}
