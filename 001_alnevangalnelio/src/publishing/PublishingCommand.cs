/*
 * Publishing commands; None is zero, and Publish is the only action.
 */
namespace alnevan.galnelio.publishing
{
    public enum PublishingCommand
    {
        None,
        Publish
    }
}
