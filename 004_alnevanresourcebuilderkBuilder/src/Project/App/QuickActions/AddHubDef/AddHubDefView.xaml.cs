/*
 * Code-behind for the AddHubDef view: it builds the XAML content, then waits for the Loaded event
 * to put keyboard focus on the EntityDefs control.
 */
using System.Windows;
using System.Windows.Controls;
using alnevan.resourcebuilder.kBuilder.ProjectExplorer;
using alnevan.resourcebuilder.kBuilder.Shell;
using AppRepository.Client.Model;
using alnevan.resourcebuilder.kBuilder.Services;
using alnevan.galnelio.app;

namespace alnevan.resourcebuilder.kBuilder.Project.App.QuickActions.AddHubDef
{
    public partial class AddHubDefView
    {
        public AddHubDefView()
        {
            InitializeComponent();
            // Focus is moved in Loaded rather than here, because WPF elements cannot take focus
            // before they are loaded.
            Loaded += OnLoaded;
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            EntityDefs.Focus();
        }
    }
}
