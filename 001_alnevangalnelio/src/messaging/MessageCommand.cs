namespace alnevan.galnelio.messaging
{
    /// <summary>
    /// Specifies Message command to execute.
    /// </summary>
    public enum MessageCommand
    {
        /// <summary>
        /// Send message.
        /// </summary>
        Send,

        /// <summary>
        /// Perform communications check.
        /// </summary>
        PerformNoEmailCheck,

        /// <summary>
        /// Expand Group.
        /// </summary>
        ExpandGroup,

    }
}
