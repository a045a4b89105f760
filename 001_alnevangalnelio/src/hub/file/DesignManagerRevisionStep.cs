/*
 * Stages a design-manager revision passes through, from start to release or discontinuation.
 */
namespace alnevan.galnelio.hub.file
{
    public enum DesignManagerRevisionStep
    {
        Default,
        Start,
        Draft,
        QAReview,
        DesignReview,
        ReleaseReady,
        Discontinued
    }
}
