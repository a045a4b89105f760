namespace alnevan.resourcebuilder.kBuilder.Core
{
    /// <summary>
    /// A view model told when it was created over a new resource.
    /// </summary>
    public interface IViewModelCreated
    {
        void OnViewModelCreated();
    }
}
