namespace alnevan.resourcebuilder.kBuilder.Core
{
    /// <summary>
    /// Carries no data; published before a command runs so that editors commit pending edits.
    /// </summary>
    public sealed class CommitBindingGroupEventMessage
    {
    }
}
