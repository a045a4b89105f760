/*
 * Ways to name an approval role: Name, Actor or Group, numbered 0 to 2.
 */
namespace alnevan.galnelio.approvals
{
    public enum ApprovalRoleType
    {
        Name,
        Actor,
        Group
    }
}
