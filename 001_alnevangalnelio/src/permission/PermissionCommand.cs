/*
 * Permission commands: none, an app operation check, or an app check.
 */
namespace alnevan.galnelio.permission
{
    public enum PermissionCommand
    {
        None,
        HasAppOperationPermission,
        HasAppPermission
    }
}
