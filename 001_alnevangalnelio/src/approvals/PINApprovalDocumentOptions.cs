/*
 * Two document options; UseSignatureTokens is 0 and is therefore the default.
 */
namespace alnevan.galnelio.approvals
{
    public enum PINApprovalDocumentOptions
    {
        UseSignatureTokens,
        AppendSignaturesToDocumentPages
    }
}
