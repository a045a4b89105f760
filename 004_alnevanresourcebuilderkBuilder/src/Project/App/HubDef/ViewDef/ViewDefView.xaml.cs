/*
 * Hosts the view-definition editor, handling keyboard deletion of the selected visual, mouse-wheel
 * scrolling and scroll reset. Delete removes whatever the view model reports as SelectedVisual
 * from its parent collection. A content-changed listener on the transitioning content control is
 * attached on Loaded and detached on Unloaded, and it scrolls the main viewer back to the top each
 * time the displayed content switches.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using alnevan.resourcebuilder.kBuilder.Controls;
using alnevan.resourcebuilder.kBuilder.Core;

namespace alnevan.resourcebuilder.kBuilder.Project.App.HubDef.ViewDef
{
    /// <summary>
    /// Interaction logic for ViewDefView.xaml
    /// </summary>
    public partial class ViewDefView : UserControl
    {
        public ViewDefView()
        {
            InitializeComponent();
            Loaded += OnLoaded;
            Unloaded += OnUnloaded;
        }

        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            // Delete is caught in the tunnelling preview stage and marked handled even when
            // nothing is selected, so it never reaches child controls.
            if (e.Key == Key.Delete)
            {
                IVisualViewModel viewModel = this.GetViewModel<ViewDefViewModel>().SelectedVisual;

                if (viewModel != null)
                    viewModel.GetParentViewModel<CollectionViewModel<VisualViewModel>>()?.Children.Remove(viewModel);

                e.Handled = true;
            }

            base.OnPreviewKeyDown(e);
        }

        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
            // Detaching here matters because a DependencyPropertyDescriptor value-changed
            // subscription keeps the target control referenced until it is removed.
            DependencyPropertyDescriptor.FromProperty(ContentControl.ContentProperty, typeof(MahApps.Metro.Controls.TransitioningContentControl))
                .RemoveValueChanged(TransitioningContentControl, ContentChangedHandler);
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            DependencyPropertyDescriptor.FromProperty(ContentControl.ContentProperty, typeof(MahApps.Metro.Controls.TransitioningContentControl))
                .AddValueChanged(TransitioningContentControl, ContentChangedHandler);
        }

        private void ContentChangedHandler(object sender, System.EventArgs eventArgs)
        {
            MainScrollViewer.ScrollToHome();
        }

        private void ScrollViewer_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            var scrollViewer = (ScrollViewer)sender;
            // Delta is positive when the wheel rolls up, so one notch up (120) lowers the offset
            // by 120 and moves the content toward the top.
            scrollViewer.ScrollToVerticalOffset(scrollViewer.VerticalOffset - e.Delta);
            e.Handled = true;
        }
    }
}
