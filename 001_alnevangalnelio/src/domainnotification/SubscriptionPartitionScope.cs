namespace alnevan.galnelio.domainnotification
{
    /// <summary>
    /// Defines the partition scopes for a subscription to instance created.
    /// </summary>
    public enum SubscriptionPartitionScope
    {
        /// <summary>
        /// Will default to DomainPartition.
        /// </summary>
        Default,

        /// <summary>
        /// Notification will be sent if a subscription instance is created in the domain partition path.
        /// </summary>
        DomainPartition,

        /// <summary>
        /// Notification will be sent if a subscription instance is created at the target partition or lower (child partitions included).  
        /// </summary>
        Domain
    }
}
