/*
 * Code-behind for a user control that does three things: the Delete key removes the selected
 * control from its parent collection, the mouse wheel scrolls a scroll viewer by the raw wheel
 * delta, and that main scroll viewer jumps back to the top whenever the transitioning content
 * control's content changes. The content-change watch is added in OnLoaded and removed in
 * OnUninloaded, and the two must stay paired so the handler is not left attached after the view
 * leaves the tree.
 */
using alnevan.resourcebuilder.kBuilder.Project.App.View.Control;
using alnevan.resourcebuilder.kBuilder.Controls;

using MahApps.Metro.Controls;

using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace alnevan.resourcebuilder.kBuilder.Project.App.View
{
    public partial class ViewView : UserControl
    {
        public ViewView()
        {
            InitializeComponent();

            // Connect the event handlers
            Loaded += OnLoaded;
            Unloaded += OnUnloaded;
        }

        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            // Delete is marked handled even when nothing is selected, so the key stops here in the
            // tunnelling phase and does not reach elements inside this view.
            if (e.Key == Key.Delete)
            {
                ControlViewModel selectedControl = this.GetViewModel<ViewViewModel>().SelectedControl;
                if (selectedControl != null)
                {
                    // The null-conditional skips the removal when the selected control has no
                    // collection parent.
                    selectedControl.GetParentViewModel<kBuilder.Core.CollectionViewModel<ControlViewModel>>()?.Children.Remove(selectedControl);
                }

                e.Handled = true;
            }

            base.OnPreviewKeyDown(e);
        }

        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
            DependencyPropertyDescriptor.FromProperty(ContentProperty, typeof(TransitioningContentControl)).RemoveValueChanged(TransitioningContentControl, ContentChangedHandler);
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            DependencyPropertyDescriptor.FromProperty(ContentProperty, typeof(TransitioningContentControl)).AddValueChanged(TransitioningContentControl, ContentChangedHandler);
        }

        private void ContentChangedHandler(object sender, EventArgs eventArgs)
        {
            MainScrollViewer.ScrollToHome();
        }

        private void ScrollViewer_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            var scrollViewer = (ScrollViewer)sender;

            // Delta is positive when the wheel turns away from the user, so subtracting it scrolls
            // up; one notch of 120 moves the offset 120 units.
            scrollViewer.ScrollToVerticalOffset(scrollViewer.VerticalOffset - e.Delta);
            // Marking the event handled replaces the scroll viewer's own wheel handling, so it
            // does not scroll twice.
            e.Handled = true;
        }
    }
}
