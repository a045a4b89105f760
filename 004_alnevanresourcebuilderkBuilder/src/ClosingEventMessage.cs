/*
 * Empty marker message that App.OnExit publishes to announce shutdown.
 */
namespace alnevan.resourcebuilder.kBuilder
{
    public sealed class ClosingEventMessage
    {
    }
}
