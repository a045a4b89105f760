namespace alnevan.resourcebuilder.kBuilder.Core
{
    /// <summary>
    /// Contract for tree nodes that have a visibility flag, a sort flag and their own menu items.
    /// </summary>
    public interface ICollectionViewModel : IViewModel
    {
        bool IsNodeVisible { get; }

        bool IsSortedCollection { get; set; }

        System.Uri IconSource { get; set; }

        OwnerObservableCollection<TreeItemMenuViewModel> TreeMenuItems { get; }
    }
}

namespace alnevan.resourcebuilder.kBuilder.Core
{
    /// <summary>
    /// A tree node holding a collection of view models of one type.
    /// </summary>
    public interface ICollectionViewModel<TViewModel> : ICollectionViewModel, System.Collections.Generic.IEnumerable<TViewModel>
        where TViewModel : IViewModel
    {
        void Add(TViewModel viewModel);
    }
}
