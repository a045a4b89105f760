/*
 * XML names that link a share to an app list: singular and plural elements, plus Share and
 * AppList.
 */
namespace alnevan.galnelio.share.loader
{
    public static class ShareParticipantAppListXml
    {
        public const string ShareParticipantAppList = "ShareParticipantAppList";
        public const string ShareParticipantAppLists = "ShareParticipantAppLists";
        public const string Share = "Share";
        public const string AppList = "AppList";
    }
}
