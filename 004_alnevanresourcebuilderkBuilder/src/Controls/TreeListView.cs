/*
 * A TreeView that generates TreeListViewItem containers for items that are not already one, and
 * exposes a settable GridViewColumnCollection, empty by default.
 */
using System.Windows;
using System.Windows.Controls;
using alnevan.resourcebuilder.kBuilder.Core;

namespace alnevan.resourcebuilder.kBuilder.Controls;

public class TreeListView : TreeView
{
    protected override DependencyObject GetContainerForItemOverride()
    {
        return new TreeListViewItem();
    }

    protected override bool IsItemItsOwnContainerOverride(object item)
    {
        return item is TreeListViewItem;
    }

    public GridViewColumnCollection Columns { get; set; } = new();
}
