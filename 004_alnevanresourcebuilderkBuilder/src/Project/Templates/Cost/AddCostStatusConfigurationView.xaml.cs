/*
 * Code-behind for a user control that runs the generated InitializeComponent when constructed and
 * subscribes OnLoaded to the control's Loaded event.
 */
using System.Windows;
using System.Windows.Controls;

namespace alnevan.resourcebuilder.kBuilder.Project.Templates.Cost
{
    /// <summary>
    /// Interaction logic for AddCostStatusConfigurationView.xaml
    /// </summary>
    public partial class AddCostStatusConfigurationView : UserControl
    {
        public AddCostStatusConfigurationView()
        {
            InitializeComponent();
            Loaded += OnLoaded;
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
        }
    }
}
