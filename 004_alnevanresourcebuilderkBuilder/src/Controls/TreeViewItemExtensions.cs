/*
 * Computes how many TreeViewItem ancestors an item has by climbing the visual tree, giving 0 for
 * top-level items.
 */
using System.Windows.Controls;
using System.Windows.Media;

namespace alnevan.resourcebuilder.kBuilder.Controls;

public static class TreeViewItemExtensions
{
    public static int GetDepth(this TreeViewItem item)
    {
        TreeViewItem parent;
        // The loop body returns on its first pass, so this acts as an if. Each level recurses once
        // more, so an item two levels deep yields 2.
        while ((parent = GetParent(item)) is not null)
        {
            return GetDepth(parent) + 1;
        }
        return 0;
    }

    private static TreeViewItem GetParent(TreeViewItem item)
    {
        var parent = VisualTreeHelper.GetParent(item);
        // Skips intermediate visuals such as panels and presenters until it meets a TreeViewItem
        // or the TreeView, and the TreeView yields null.
        while (parent is not TreeViewItem and not TreeView)
        {
            parent = VisualTreeHelper.GetParent(parent);
        }
        return parent as TreeViewItem;
    }
}
