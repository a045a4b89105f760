/*
 * Code-behind for the add-attribute view: once the view has loaded, it moves keyboard focus to the
 * EntityDefs control.
 */
using System.Windows;
using System.Windows.Controls;

namespace alnevan.resourcebuilder.kBuilder.Project.App.QuickActions.AddField
{
    public partial class AddEntityAttributeView
    {
        public AddEntityAttributeView()
        {
            InitializeComponent();
            Loaded += OnLoaded;
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            EntityDefs.Focus();
        }
    }
}
