namespace alnevan.galnelio.messaging
{
    /// <summary>
    /// Defines message types
    /// </summary>
    public enum MessageType
    {
        /// <summary>
        /// Indicates a normal message.
        /// </summary>
        Default = 0,

        /// <summary>
        /// Indicates a notification type message.
        /// </summary>
        Notification = 1
    }
}
