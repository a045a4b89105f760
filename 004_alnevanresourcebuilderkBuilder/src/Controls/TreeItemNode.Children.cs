using System.Collections.Specialized;
using System.Linq;
using alnevan.resourcebuilder.kBuilder.Core;

namespace alnevan.resourcebuilder.kBuilder.Controls;

public sealed partial class TreeItemNode
{
    /// <summary>
    /// The collection the child nodes mirror: a tree item's TreeChildren, or any other view
    /// model's Children.
    /// </summary>
    private INotifyCollectionChanged ChildSource => ViewModel is TreeItemViewModel treeItem ? treeItem.TreeChildren : ViewModel.Children;

    /// <summary>
    /// Builds a node for each child of the view model and follows later changes of the children.
    /// </summary>
    private void AddChildren()
    {
        foreach (ViewModel child in ((System.Collections.IEnumerable)ChildSource).Cast<ViewModel>())
        {
            Children.Add(new TreeItemNode(child));
        }
        ChildSource.CollectionChanged += Children_CollectionChanged;
    }

    /// <summary>
    /// Stops following the children and unloads their nodes.
    /// </summary>
    private void RemoveChildren()
    {
        ChildSource.CollectionChanged -= Children_CollectionChanged;
        foreach (TreeItemNode child in Children.Cast<TreeItemNode>())
        {
            child.Unload();
        }
        Children.Clear();
    }
}
