/*
 * XML names for save settings: ad hoc notification participants with a singular participant name,
 * a batch id to exclude from deletion, user comments, and a switch for file markup propagation.
 */
namespace alnevan.galnelio.service.save.loader
{
    public static class SaveSettingsXml
    {
        public const string Settings = "Settings";
        public const string AdhocNotificationParticipants = "AdhocNotificationParticipants";
        public const string Participant = "Participant";
        public const string ExcludeDeleteBatchId = "ExcludeDeleteBatchId";
        public const string UserComments = "UserComments";
        public const string DisableFileMarkupPropagation = "DisableFileMarkupPropagation";
    }
}
