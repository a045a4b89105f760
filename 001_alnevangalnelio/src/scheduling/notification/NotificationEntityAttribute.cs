/*
 * Attribute names for a notification entity: subject, body, host app, participants, sender, and
 * flags for the standard header, the standard footer and attachments.
 */
namespace alnevan.galnelio.scheduling.notification
{
    public static class NotificationEntityAttribute
    {
        public const string Subject = "Subject";
        public const string Body = "Body";
        public const string HostApp = "HostApp";
        public const string Participants = "Participants";
        public const string From = "From";
        public const string IncludeStandardHeader = "IncludeStandardHeader";
        public const string IncludeStandardFooter = "IncludeStandardFooter";
        /// <summary>
        /// The member is named IncludeAttachments, but its text is "IncludeDocumentAttachments",
        /// the same as the matching member in the notification XML class.
        /// </summary>
        public const string IncludeAttachments = "IncludeDocumentAttachments";
    }
}
