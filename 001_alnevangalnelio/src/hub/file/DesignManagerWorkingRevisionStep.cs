/*
 * Progress stages of a design-manager working revision, through review to publication.
 */
namespace alnevan.galnelio.hub.file
{
    public enum DesignManagerWorkingRevisionStep
    {
        Default,
        Processing,
        InReview,
        Published
    }
}
