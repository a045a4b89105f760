namespace alnevan.resourcebuilder.kBuilder.Core
{
    /// <summary>
    /// A wizard page told when the navigation leaves it; returning false keeps it.
    /// </summary>
    public interface IOnNavigationMove
    {
        bool OnMoveNext();

        bool OnMovePrevious();
    }
}
