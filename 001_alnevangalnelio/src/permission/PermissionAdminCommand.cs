/*
 * Admin permission commands; None is the only member, with value zero.
 */
namespace alnevan.galnelio.permission
{
    public enum PermissionAdminCommand
    {
        None
    }
}
