/*
 * Code-behind for the cost status configuration view. It runs the XAML component initialization
 * and subscribes an empty handler to the control's Loaded event.
 */
using Caliburn.Micro;
using System.Windows;
using System.Windows.Controls;

namespace alnevan.resourcebuilder.kBuilder.Project.App.QuickActions.AddCostStatuses;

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
