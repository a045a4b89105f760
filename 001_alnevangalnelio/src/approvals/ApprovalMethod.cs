/*
 * Two approval methods, with ApprovalLimit at 0 and FirstApprover at 1.
 */
namespace alnevan.galnelio.approvals
{
    public enum ApprovalMethod
    {
        ApprovalLimit,
        FirstApprover
    }
}
