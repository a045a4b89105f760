/*
 * Code-behind for the Views user control; its constructor only loads the XAML markup.
 */
using System.Windows;
using System.Windows.Controls;


namespace alnevan.resourcebuilder.kBuilder.Project.App.HubDef.Flow.Node.Properties
{
    public partial class ViewsView : UserControl
    {
        public ViewsView()
        {
            InitializeComponent();
        }
    }
}
