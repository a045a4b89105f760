namespace alnevan.galnelio.messaging
{
    /// <summary>
    /// Static properties that identify Instant Messaging folders.
    /// </summary>
    public static class MessageFolder
    {
        public const string Inbox = "Inbox";
        public const string SentItems = "SentItems";        // Default sent items folder name.
        public const string DeletedItems = "DeletedItems";
        /// <summary>
        /// Sent is a different string from SentItems, so the two folder names never match each
        /// other.
        /// </summary>
        public const string Sent = "Sent";
    }
}
