namespace alnevan.resourcebuilder.kBuilder.Core
{
    /// <summary>
    /// A document that stays open when the shell closes all documents.
    /// </summary>
    public interface IRemainOpenViewModel
    {
    }
}
