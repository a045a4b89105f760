/*
 * Approval kinds; PIN is the zero value, so an unset field reads as PIN.
 */
namespace alnevan.galnelio.approvals
{
    public enum ApprovalType
    {
        PIN,
        DocuSign,
        ApprovalTask,
        ReviewPin,
        ReviewTask
    }
}
