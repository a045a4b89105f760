/*
 * Code-behind for a user control that swallows bring-into-view requests, and on a left click takes
 * focus and passes selection to its ControlViewModel, flagging a double click as open.
 */
namespace alnevan.resourcebuilder.kBuilder.Project.App.View.Control
{
    using alnevan.resourcebuilder.kBuilder.Controls;
    using System.Windows.Controls;
    using System.Windows.Input;

    /// <summary>
    /// Interaction logic for GridView.xaml.
    /// </summary>
    public partial class GridView : UserControl
    {
        public GridView()
        {
            this.InitializeComponent();
            this.RequestBringIntoView += this.OnRequestBringIntoView;
        }

        private void OnRequestBringIntoView(object sender, System.Windows.RequestBringIntoViewEventArgs e)
        {
            // Marking the request handled stops it bubbling, so enclosing scroll viewers do not
            // scroll to this control.
            e.Handled = true;
        }

        private void UserControl_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            _ = this.Focus();

            this.GetViewModel<ControlViewModel>()?.Selected(e.ClickCount == 2);
            e.Handled = true;
        }
    }
}
