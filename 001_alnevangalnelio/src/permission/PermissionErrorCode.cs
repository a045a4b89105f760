/*
 * Integer codes for permission errors, all in the 8000s. Codes 8001 to 8003 cover denied app
 * operations, and the group codes start at 8111.
 */
namespace alnevan.galnelio.permission
{
    public static class PermissionErrorCode
    {
        public const int PermissionErrorGeneral                   = 8000;
        public const int AppOperationAccessDenied                 = 8001;
        public const int AppOperationAccessDeniedForItem          = 8002;
        public const int AppOperationAccessDeniedForTargetItem    = 8003;
        public const int GroupDuplicate                           = 8111;
        public const int GroupDeleteDenied                        = 8112;
        public const int GroupDeleteDeniedHasAssignedUsers        = 8113;
    }
}
