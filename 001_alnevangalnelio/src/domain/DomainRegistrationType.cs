namespace alnevan.galnelio.domain
{
    /// <summary>
    /// Defines the registration types of a domain.
    /// </summary>
    public enum DomainRegistrationType
    {
        /// <summary>
        /// A new registration.
        /// </summary>
        New,

        /// <summary>
        /// A join registration.
        /// </summary>
        Join,

        /// <summary>
        /// An invite registration.
        /// </summary>
        Invite
    }
}
