/*
 * Community commands; None is zero, so an unset command reads None.
 */
namespace alnevan.galnelio.community
{
    public enum CommunityCommand
    {
        None = 0
        ,AddToDomain
        ,PullSync
    }
}
