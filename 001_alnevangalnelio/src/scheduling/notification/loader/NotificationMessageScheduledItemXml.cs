/*
 * XML names for a notification message scheduled item that mirror the notification attribute names
 * and add a singular Participant next to Participants. IncludeAttachments again holds the text
 * "IncludeDocumentAttachments".
 */
namespace alnevan.galnelio.scheduling.notification.loader
{
    public static class NotificationMessageScheduledItemXml
    {
        public const string Subject = "Subject";
        public const string Body = "Body";
        public const string From = "From";
        public const string Participants = "Participants";
        public const string Participant = "Participant";
        public const string HostApp = "HostApp";
        public const string IncludeStandardHeader = "IncludeStandardHeader";
        public const string IncludeStandardFooter = "IncludeStandardFooter";
        public const string IncludeAttachments = "IncludeDocumentAttachments";
    }
}
