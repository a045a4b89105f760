namespace alnevan.galnelio.hub.definition.assignment {
  /// <summary>
  /// Partition is zero, so an unset resolve type means Partition.
  /// </summary>
  public enum ResolveType {
    /// <summary>
    /// Used on locating a contact and/or company using a lookup table of partition entities
    /// </summary>
    Partition,

    /// <summary>
    /// Used on locating a contact and/or company assigned to the current user
    /// </summary>
    AccountContact,

    /// <summary>
    /// Used on locating a contact and/or company assigned to the current user's company
    /// </summary>
    AccountCompany,

    /// <summary>
    /// DomainCompany and DomainLinks resolve from the domain rather than from the current user.
    /// </summary>
    DomainCompany,
    DomainLinks
  }
}
