/*
 * Displays one visual, selecting it on a single click and opening it on a double click, and stops
 * bring-into-view requests so that focusing it does not make an enclosing scroll viewer jump.
 */
using System.Windows.Controls;
using System.Windows;
using System.Windows.Input;
using alnevan.resourcebuilder.kBuilder.Controls;

namespace alnevan.resourcebuilder.kBuilder.Project.App.HubDef.ViewDef
{
    /// <summary>
    /// Interaction logic for VisualView.xaml
    /// </summary>
    public partial class VisualView : UserControl
    {
        public VisualView()
        {
            InitializeComponent();
            RequestBringIntoView += OnRequestBringIntoView;
        }

        private void OnRequestBringIntoView(object sender, RequestBringIntoViewEventArgs e)
        {
            e.Handled = true;
        }

        private void UserControl_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Focus();
            this.GetViewModel<IVisualViewModel>()?.Selected(e.ClickCount == 2);
            e.Handled = true;
        }
    }
}
