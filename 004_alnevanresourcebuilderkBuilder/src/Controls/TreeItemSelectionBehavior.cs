/*
 * Syncs a WPF TreeView's selection with a two-way TreeItemViewModel property. Tree selection
 * changes write the selected view model into SelectedItem. When SelectedItem is set while a
 * TreeItemSelectedContext is current, the change handler runs from the topmost ancestor down to
 * the target. At each level it finds or forces the item container, including through virtualizing
 * panels reached by reflection, then expands it, and at the target it selects and scrolls into
 * view.
 */
using System;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interactivity;
using alnevan.galnelio.threading;
using alnevan.resourcebuilder.kBuilder.Core;

namespace alnevan.resourcebuilder.kBuilder.Controls;

public class TreeItemSelectionBehavior : Behavior<System.Windows.Controls.TreeView>
{
    public TreeItemViewModel SelectedItem
    {
        get => (TreeItemViewModel)GetValue(SelectedItemProperty);
        set => SetValue(SelectedItemProperty, value);
    }

    public static readonly DependencyProperty SelectedItemProperty =
        DependencyProperty.Register(nameof(SelectedItem), typeof(TreeItemViewModel), typeof(TreeItemSelectionBehavior), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnSelectedItemChanged));

    private static void OnSelectedItemChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        // Without a current TreeItemSelectedContext, a new value, such as the write-back from a
        // user click, leaves the tree untouched.
        if (ThreadContext<TreeItemSelectedContext>.Current is null)
        {
            return;
        }

        // Null or non-TreeItemViewModel values are ignored, so the tree selection is not cleared.
        if (e.NewValue is not TreeItemViewModel treeItemViewModel)
        {
            return;
        }

        var behavior = (TreeItemSelectionBehavior)d;
        var treeView = behavior.AssociatedObject;

        // Build the stack of parents
        var viewModels = new System.Collections.Generic.Stack<TreeItemViewModel>();
        // Enumerating a Stack yields the last pushed first, so the loop below goes top-down.
        // Example: for Root > Folder > Leaf, the pushes are Leaf, Folder, Root and the visit order
        // is Root, Folder, Leaf.
        viewModels.Push(treeItemViewModel);

        var parentTreeItemViewModel = treeItemViewModel.GetAncestorViewModel<TreeItemViewModel>();
        while (parentTreeItemViewModel is not null)
        {
            // An ancestor that is a collection with IsNodeVisible false is skipped, so its
            // children are searched under the next visible ancestor.
            if (parentTreeItemViewModel is ICollectionViewModel collectionViewModel && !collectionViewModel.IsNodeVisible)
            {
                parentTreeItemViewModel = parentTreeItemViewModel.GetAncestorViewModel<TreeItemViewModel>();
                continue;
            }
            viewModels.Push(parentTreeItemViewModel);
            parentTreeItemViewModel = parentTreeItemViewModel.GetAncestorViewModel<TreeItemViewModel>();
        }

        var itemsControl = (ItemsControl)treeView;
        foreach (TreeItemViewModel model in viewModels)
        {
            // Null when the container has not been generated, for example because it is
            // virtualized away.
            TreeViewItem treeViewItem = itemsControl.ItemContainerGenerator.ContainerFromItem(model) as TreeViewItem;

            if (treeViewItem is null)
            {
                // This is required to force item containers to be generated
                itemsControl.ApplyTemplate();
                var itemsPresenter = (ItemsPresenter)itemsControl.Template.FindName("ItemsHost", itemsControl);
                if (itemsPresenter is not null)
                {
                    // This is required to apply the above item container generation
                    itemsPresenter.ApplyTemplate();
                }
                else
                {
                    // Ths is the mechanism that works in older versions of .NET
                    itemsControl.UpdateLayout();
                }

                // Get associated virtualized panel
                var virtualizedPanel = GetItemsHost(itemsControl) as VirtualizingPanel;
                // Without a virtualizing panel the whole walk stops quietly, and nothing is
                // selected.
                if (virtualizedPanel is null)
                {
                    return;
                }

                CallEnsureGenerator(virtualizedPanel);

                // Get item index
                int index = itemsControl.Items.IndexOf(model);
                // If the model is not an item at this level, the next model is tried against the
                // same ItemsControl.
                if (index < 0)
                {
                    continue;
                }

                // Scrolling the index into view makes the panel create its container, which the
                // next line fetches.
                CallBringIndexIntoView(virtualizedPanel, index);

                treeViewItem = itemsControl.ItemContainerGenerator.ContainerFromIndex(index) as TreeViewItem;
            }

            // Fail if the item container cannot be generated
            if (treeViewItem is null)
            {
                throw new InvalidOperationException("Tree view item cannot be found or created for node '" + model + "'");
            }

            // Once we have the last TreeViewItem in the tree we need to transfer focus to it via the TreeView
            if (model == treeItemViewModel)
            {
                treeViewItem.IsSelected = true;
                treeViewItem.BringIntoView();
                break;
            }
            else
            {
                // Expand the tree node in order to drill down to the next level
                treeViewItem.IsExpanded = true;
                // The layout pass generates the child containers so the next level's lookup can
                // find them.
                treeViewItem.UpdateLayout();
            }

            // Loop using the new tree view item
            itemsControl = treeViewItem;
        }
    }
    protected override void OnAttached()
    {
        base.OnAttached();

        AssociatedObject.SelectedItemChanged += OnTreeViewSelectedItemChanged;
    }

    protected override void OnDetaching()
    {
        base.OnDetaching();

        AssociatedObject.SelectedItemChanged -= OnTreeViewSelectedItemChanged;
    }

    private void OnTreeViewSelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
    {
        SelectedItem = e.NewValue as TreeItemViewModel;
    }

    /// <summary>
    /// Looked up once by reflection because ItemsHost and EnsureGenerator are non-public WPF
    /// members.
    /// </summary>
    private static readonly PropertyInfo ItemsHostPropertyInfo = typeof(ItemsControl).GetProperty("ItemsHost", BindingFlags.Instance | BindingFlags.NonPublic);
    private static readonly MethodInfo EnsureGeneratorMethodInfo = typeof(Panel).GetMethod("EnsureGenerator", BindingFlags.Instance | BindingFlags.NonPublic);

    private static Panel GetItemsHost(ItemsControl itemsControl)
    {
        return ItemsHostPropertyInfo.GetValue(itemsControl, null) as Panel;
    }

    private static void CallEnsureGenerator(Panel panel)
    {
        _ = EnsureGeneratorMethodInfo.Invoke(panel, null);
    }

    /// <summary>
    /// BringIndexIntoViewPublic is a public VirtualizingPanel member, so no reflection is needed.
    /// </summary>
    private static void CallBringIndexIntoView(VirtualizingPanel virtualizingPanel, int index)
    {
        virtualizingPanel.BringIndexIntoViewPublic(index);
    }
}
