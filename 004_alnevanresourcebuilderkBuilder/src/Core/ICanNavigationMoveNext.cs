namespace alnevan.resourcebuilder.kBuilder.Core
{
    /// <summary>
    /// A wizard page that tells whether the navigation may move to the next page.
    /// </summary>
    public interface ICanNavigationMoveNext
    {
        bool CanNavigationMoveNext { get; }
    }
}
