namespace alnevan.resourcebuilder.kBuilder.Core
{
    /// <summary>
    /// Contract for tree nodes that have a visibility flag, a sort flag and their own menu items.
    /// </summary>
    public interface ICollectionViewModel : IViewModel
    {
        bool IsNodeVisible { get; }

        bool IsSortedCollection { get; set; }

        OwnerObservableCollection<TreeItemMenuViewModel> TreeMenuItems { get; }
    }
}
