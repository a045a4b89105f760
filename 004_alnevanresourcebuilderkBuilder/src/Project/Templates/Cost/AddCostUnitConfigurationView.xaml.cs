/*
 * Code-behind that builds the XAML-defined cost unit configuration view and attaches a Loaded
 * handler with no body.
 */
using System.Windows;
using System.Windows.Controls;

namespace alnevan.resourcebuilder.kBuilder.Project.Templates.Cost
{
    public partial class AddCostUnitConfigurationView : UserControl
    {
        public AddCostUnitConfigurationView()
        {
            this.InitializeComponent();

            Loaded += OnLoaded;
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
        }
    }
}
