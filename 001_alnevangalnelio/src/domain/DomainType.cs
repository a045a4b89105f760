namespace alnevan.galnelio.domain
{
    /// <summary>
    /// Defines the types of a domain.
    /// </summary>
    public enum DomainType
    {
        /// <summary>
        /// The default type.
        /// </summary>
        Default,

        /// <summary>
        /// A personal domain.
        /// </summary>
        Personal,

        /// <summary>
        /// A company domain.
        /// </summary>
        Company,

        /// <summary>
        /// A community domain.
        /// </summary>
        Community,

        /// <summary>
        /// A contact domain.
        /// </summary>
        Contact,

        // The kinds kBuilder's domain prompts leave out.
        System,
        Work,
        Claims,
        Portal,
        Infrastructure,
        Invalid,
        /// <summary>
        /// Domains kBuilder's sign-in leaves out of the domain list: an application's own domain
        /// and a stub.
        /// </summary>
        Application,
        Stub
    }
}
