/*
 * Initiation modes, with Default at 0 ahead of Sequential and Parallel.
 */
namespace alnevan.galnelio.approvals
{
    public enum ApprovalTaskInitiationMode
    {
        Default,
        Sequential,
        Parallel
    }
}
