/*
 * Five share kinds numbered 0 to 4; Default is 0, which is the unset value.
 */
namespace alnevan.galnelio.share
{
    public enum ShareType
    {
        Default = 0,
        Workflow = 1,
        Collaborative = 2,
        Replication = 3,
        Hub = 4
    }
}
