/*
 * A TreeViewItem whose child containers are also TreeListViewItem, so every nested level can
 * report its Level.
 */
using System.Windows;
using System.Windows.Controls;

namespace alnevan.resourcebuilder.kBuilder.Controls;

public class TreeListViewItem : TreeViewItem
{
    private int _level = -1;

    protected override DependencyObject GetContainerForItemOverride()
    {
        return new TreeListViewItem();
    }

    protected override bool IsItemItsOwnContainerOverride(object item)
    {
        return item is TreeListViewItem;
    }

    public int Level
    {
        get
        {
            // -1 means not yet computed. A top-level item gets 0 and its child 1. The value is
            // cached and not recomputed if the container moves.
            if (_level == -1)
            {
                var itemsParent = ItemsControlFromItemContainer(this) as TreeListViewItem;
                _level = itemsParent is not null ? itemsParent.Level + 1 : 0;
            }
            return _level;
        }
    }
}
