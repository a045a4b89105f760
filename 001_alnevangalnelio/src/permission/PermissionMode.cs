/*
 * Whether a permission allows or denies; Allow is zero and the default.
 */
namespace alnevan.galnelio.permission
{
    public enum PermissionMode
    {
        Allow,
        Deny
    }
}
