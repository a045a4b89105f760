namespace alnevan.galnelio.domainnotification
{
    /// <summary>
    /// Defines the commands for the DomainNotification service class.
    /// </summary>
    public enum DomainNotificationCommand
    {
        /// <summary>
        /// Checks a subscription and notifies users if it meets the criteria.
        /// </summary>
        Check
    }
}
