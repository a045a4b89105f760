/*
 * Code-behind for the cost unit configuration view: it loads the XAML and hooks the Loaded event
 * to a handler.
 */
using System.Windows;
using System.Windows.Controls;

namespace alnevan.resourcebuilder.kBuilder.Project.App.QuickActions.AddCostStatuses
{
    /// <summary>
    /// Interaction logic for AddCostUnitConfigurationView.xaml
    /// </summary>
	public partial class AddCostUnitConfigurationView : UserControl
	{
        public AddCostUnitConfigurationView()
		{
            InitializeComponent();
            Loaded += new RoutedEventHandler(OnLoaded);
        }

        /// <summary>
        /// The handler is empty, so loading the view has no effect beyond the XAML itself.
        /// </summary>
        void OnLoaded(object sender, RoutedEventArgs e)
        {
        }
    }
}
