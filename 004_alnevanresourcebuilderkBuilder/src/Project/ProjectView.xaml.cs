using System.Windows;
using ICSharpCode.TreeView;
using alnevan.resourcebuilder.kBuilder.Controls;
using alnevan.resourcebuilder.kBuilder.Core;

namespace alnevan.resourcebuilder.kBuilder.Project
{
    using System.Windows.Controls;
    using System.Windows.Input;

    public partial class ProjectView : UserControl
    {
        public ProjectView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Static, so it is shared by every ProjectView and the mouse-down handler can reach the
        /// menu last opened.
        /// </summary>
        private static SharpTreeViewItem _lastContextMenuItem;

        /// <summary>
        /// Next two event handlers perform magic to mimic Visual Studio behavior 
        /// of context menu activation.
        /// I couldn't figure out how to accomplish this with out-of-box
        ///  MouseClick/Click event, ContextMenu/ContextMenuOpened event, or 
        ///  SelectedItemChanged.
        /// </summary>
        public static void OnTreeViewItemMouseDown(object sender, MouseButtonEventArgs e)
        {
            var item = sender as SharpTreeViewItem;
            if (_lastContextMenuItem != null)
            {
                // Hide context menu so that it can be repositioned when it pops up again
                _lastContextMenuItem.ContextMenu.Visibility = Visibility.Hidden;
            }

            // Capturing the mouse keeps the matching mouse-up on this item so the capture is
            // released.
            item.CaptureMouse();
        }
        public static void OnTreeViewItemMouseUp(object sender, MouseButtonEventArgs e)
        {
            (sender as SharpTreeViewItem).ReleaseMouseCapture();
        }
        private void TreeViewItem_ContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            var item = sender as SharpTreeViewItem;
            if (item != null)
            {
                var treeItem = ((item.DataContext as TreeItemNode).ViewModel) as TreeItemViewModel;

                // The menu opens only for the selected item and only when it has entries;
                // otherwise the event is cancelled.
                if (!item.IsSelected || !treeItem.HasMenuItems)
                {
                    e.Handled = true;
                    return;
                }

                _lastContextMenuItem = item;
                // Undoes the hiding done on the previous mouse down.
                item.ContextMenu.Visibility = Visibility.Visible;
            }
        }

        private void TreeViewItem_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Only double clicks open an item; single clicks pass through for normal selection.
            if (e.ClickCount != 2) return;

            var project = (ProjectViewModel)DataContext;
            if (project.Open(project.TreeSelectedItem))
            {
                // The event is marked handled only when an item was actually opened, so other
                // double clicks keep their default tree behavior.
                e.Handled = true;
            }
        }
    }
}
