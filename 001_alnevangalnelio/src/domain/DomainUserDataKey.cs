namespace alnevan.galnelio.domain
{
    /// <summary>
    /// Defines the keys for domain user data.
    /// </summary>
    public enum DomainUserDataKey
    {
        /// <summary>
        /// The recently used app groups.
        /// </summary>
        RecentAppGroups
    }
}
