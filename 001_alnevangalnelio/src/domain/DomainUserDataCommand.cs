namespace alnevan.galnelio.domain
{
    /// <summary>
    /// Defines the commands for domain user data.
    /// </summary>
    public enum DomainUserDataCommand
    {
        /// <summary>
        /// Removes the user data.
        /// </summary>
        Remove,

        /// <summary>
        /// Saves the user data.
        /// </summary>
        Save,

        /// <summary>
        /// Gets the user data.
        /// </summary>
        Get
    }
}
