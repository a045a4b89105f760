/*
 * Drag-and-drop between a palette of directive types and the ordered list of directives. Dragging
 * from the palette carries the type info as a Copy; dropping it creates a new directive. Dragging
 * a list item carries the existing view model as a Move and reorders it. A drop on an item inserts
 * or moves to that item's index, and a drop on the list background appends or moves to the end.
 * _dragDrop and _offset are set when a drag starts, read by GiveFeedback while it runs, and the
 * adorner is removed when it ends.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using alnevan.resourcebuilder.kBuilder.Controls;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Helpers;

namespace alnevan.resourcebuilder.kBuilder.Project.App.HubDef.Directive
{
    /// <summary>
    /// Interaction logic for DirectivesDesignerView.xaml
    /// </summary>
    public partial class DirectivesDesignerView : UserControl
    {
        /// <summary>
        /// Adorner that draws the dragged item under the cursor; it is set only while a drag is in
        /// progress.
        /// </summary>
        DragDropAdorner _dragDrop;
        /// <summary>
        /// Cursor position inside the dragged item when the drag starts, so the adorner keeps the
        /// point where the item was grabbed.
        /// </summary>
        Point _offset;

        public DirectivesDesignerView()
        {
            InitializeComponent();

            this.GiveFeedback += DirectivesDesignerView_GiveFeedback;
        }

        void AvailableDirectives_MouseMove(object sender, MouseEventArgs e)
        {
            // The selected item is dragged, not whatever lies under the cursor.
            if ((e.LeftButton == MouseButtonState.Pressed) && (AvailableDirectives.SelectedIndex >= 0))
            {
                var info = (IViewModelInfo)AvailableDirectives.SelectedItem;
                var container = (UIElement)AvailableDirectives.ItemContainerGenerator.ContainerFromIndex(AvailableDirectives.SelectedIndex);
                _offset = Mouse.GetPosition(container);

                _dragDrop = new DragDropAdorner(container);
                var layer = AdornerLayer.GetAdornerLayer(this);
                layer.Add(_dragDrop);

                var data = new DataObject(typeof(IViewModelInfo), info);
                // DoDragDrop blocks until the drop or cancel, so the adorner cleanup below runs
                // only after the drag is over.
                DragDrop.DoDragDrop(this, data, DragDropEffects.Copy);

                layer.Remove(_dragDrop);

                _dragDrop = null;
            }
        }

        void DirectivesDesignerView_GiveFeedback(object sender, GiveFeedbackEventArgs e)
        {
            MouseHelper.Win32Point w32Mouse = new MouseHelper.Win32Point();
            // Reads the screen cursor position through the Win32 call, then converts it to the
            // main window content's coordinates.
            MouseHelper.GetCursorPos(ref w32Mouse);

            var point = new Point(w32Mouse.X, w32Mouse.Y);
            point = ((Visual)((Window)Application.Current.MainWindow).Content).PointFromScreen(point);

            // Example: grabbed at (10, 5) inside the item with the cursor at (200, 100), the
            // adorner is drawn at (190, 95).
            point.X = point.X - _offset.X;
            point.Y = point.Y - _offset.Y;

            _dragDrop.LeftOffset = point.X;
            _dragDrop.TopOffset = point.Y;
        }

        void Directives_Children_Drop(object sender, DragEventArgs e)
        {
            // A new type dropped on the list background is created and appended at the end.
            if (e.Data.GetDataPresent(typeof(IViewModelInfo)))
            {
                var viewModel = (IViewModelInfo)e.Data.GetData(typeof(IViewModelInfo));
                var newVM = viewModel.Create(null, null);

                var vm = this.GetViewModel<DirectivesDesignerViewModel>();
                vm.Directives.Children.Add(newVM);

                Directives_Children.ScrollIntoView(newVM);
                
            }
            else if (e.Data.GetDataPresent(typeof(IResourceViewModel<alnevan.galnelio.hub.definition.directive.Directive>)))
            {

                var vm = this.GetViewModel<DirectivesDesignerViewModel>();
                var directive = (IResourceViewModel<alnevan.galnelio.hub.definition.directive.Directive>)e.Data.GetData(typeof(IResourceViewModel<alnevan.galnelio.hub.definition.directive.Directive>));

                var index = vm.Directives.Children.IndexOf(directive);
                // An existing directive moves to the end unless it is already last. With four
                // children, one dragged from index 1 goes to index 3.
                if (index != vm.Directives.Children.Count - 1)
                {
                    vm.Directives.Children.Move(index, vm.Directives.Children.Count - 1);

                    Directives_Children.ScrollIntoView(directive);
                }
            }
        }

        void ListBoxItem_Drop(object sender, DragEventArgs e)
        {
            var container = (ListBoxItem)sender;
            var vm = this.GetViewModel<DirectivesDesignerViewModel>();

            // Index of the item that was dropped on; new or moved directives take this position.
            var index = vm.Directives.Children.IndexOf((IViewModel)container.DataContext);

            if (e.Data.GetDataPresent(typeof(IViewModelInfo)))
            {
                var viewModel = (IViewModelInfo)e.Data.GetData(typeof(IViewModelInfo));
                var newVM = viewModel.Create(null, null);

                // Inserting at the target's index puts the new directive in front of the item it
                // was dropped on.
                vm.Directives.Children.Insert(index, newVM);

                Directives_Children.ScrollIntoView(newVM);
            }
            else if (e.Data.GetDataPresent(typeof(IResourceViewModel<alnevan.galnelio.hub.definition.directive.Directive>)))
            {
                var directive = (IResourceViewModel<alnevan.galnelio.hub.definition.directive.Directive>)e.Data.GetData(typeof(IResourceViewModel<alnevan.galnelio.hub.definition.directive.Directive>));

                var oldIndex = vm.Directives.Children.IndexOf(directive);
                if (oldIndex != index)
                {
                    // Example: dragging index 0 onto the item at index 2 leaves it at index 2, and
                    // the items between shift up by one.
                    vm.Directives.Children.Move(oldIndex, index);

                    Directives_Children.ScrollIntoView(directive);
                }
            }

            // Stops the routed Drop event here, so handlers further up the tree do not handle the
            // same drop again.
            e.Handled = true;
        }

        void ListBoxItem_MouseMove(object sender, MouseEventArgs e)
        {
            if ((e.LeftButton == MouseButtonState.Pressed) && (Directives_Children.SelectedIndex >= 0))
            {
                var directive = (IResourceViewModel<alnevan.galnelio.hub.definition.directive.Directive>)Directives_Children.SelectedItem;
                var container = (UIElement)Directives_Children.ItemContainerGenerator.ContainerFromIndex(Directives_Children.SelectedIndex);
                _offset = Mouse.GetPosition(container);

                _dragDrop = new DragDropAdorner(container);
                var layer = AdornerLayer.GetAdornerLayer(this);
                layer.Add(_dragDrop);

                var data = new DataObject(typeof(IResourceViewModel<alnevan.galnelio.hub.definition.directive.Directive>), directive);
                // Carries the existing view model as a Move, which the drop handlers reorder
                // instead of creating a copy.
                DragDrop.DoDragDrop(this, data, DragDropEffects.Move);

                layer.Remove(_dragDrop);

                _dragDrop = null;
            }
        }

        void Delete_Click(object sender, RoutedEventArgs e)
        {
            // The button's DataContext is the directive itself; removing it from its parent's
            // Children deletes it from the list.
            var viewModel = (IResourceViewModel)((FrameworkElement)sender).DataContext;

            viewModel.ParentViewModel.Children.Remove(viewModel);
        }
    }
}
