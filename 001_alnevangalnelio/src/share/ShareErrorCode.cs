/*
 * Share error codes in a block that starts with the general error at 15000, followed by three
 * specific codes from 15001 to 15003.
 */
namespace alnevan.galnelio.share
{
    public static class ShareErrorCode
    {
        public const int ShareErrorGeneral = 15000;
        public const int ShareErrorMissingAppOnParticipant = 15001;
        public const int ShareErrorHierarchyAlreadyShared = 15002;
        public const int ShareErrorApplicationAlreadySharedToCompany = 15003;
    }
}
