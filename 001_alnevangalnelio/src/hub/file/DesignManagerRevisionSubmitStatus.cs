/*
 * Whether submitting a design-manager revision succeeded or failed.
 */
namespace alnevan.galnelio.hub.file
{
    public enum DesignManagerRevisionSubmitStatus
    {
        Default,
        Submitted,
        Failed
    }
}
