/*
 * Code-behind for the activity's WPF view; its constructor only loads the XAML-defined layout
 * through InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;

namespace alnevan.resourcebuilder.kBuilder.Project.App.HubDef.Activity
{
    /// <summary>
    /// Interaction logic for ActivityView.xaml
    /// </summary>
    public partial class ActivityView : UserControl
    {
        public ActivityView()
        {
            InitializeComponent();
        }
    }
}
