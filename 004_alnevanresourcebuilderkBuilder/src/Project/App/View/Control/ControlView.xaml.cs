/*
 * Turns a left click on a control's view into a selection on whichever control, panel and view
 * view models are found, passing true for a double-click.
 */
using System.Windows.Controls;
using System.Windows.Input;
using alnevan.resourcebuilder.kBuilder.Controls;

namespace alnevan.resourcebuilder.kBuilder.Project.App.View.Control
{
    /// <summary>
    /// ControlView.xaml の相互作用ロジック
    /// </summary>
    public partial class ControlView : UserControl
    {
        public ControlView()
        {
            InitializeComponent();
        }

        private void UserControl_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Focus();
            var controlViewModel = this.GetViewModel<ControlViewModel>();
            controlViewModel?.Selected(e.ClickCount == 2);

            var panelViewModel = this.GetViewModel<PanelViewModel>();
            panelViewModel?.Selected(e.ClickCount == 2);

            var viewViewModel = this.GetViewModel<ViewViewModel>();
            viewViewModel?.Selected(e.ClickCount == 2);

            // Marking the event handled stops it bubbling to enclosing views, so outer elements do
            // not react to the same click.
            e.Handled = true;
        }
    }
}
