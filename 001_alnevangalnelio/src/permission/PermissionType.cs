/*
 * The kind of permission; Unknown is zero, so unset values read as Unknown.
 */
namespace alnevan.galnelio.permission
{
    public enum PermissionType
    {
        Unknown,
        Group,
        Operation,
        Role,
        Node
    }
}
