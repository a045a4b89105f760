/*
 * Code-behind for one entity's page; once the control has loaded, keyboard focus moves to the
 * EntityName element so typing can start at once.
 */
using System.Windows;
using System.Windows.Controls;

namespace alnevan.resourcebuilder.kBuilder.Project.Templates.Legacy
{
    public partial class AddEntityView : UserControl
    {
        public AddEntityView()
        {
            InitializeComponent();
            Loaded += OnLoaded;
        }

        void OnLoaded(object sender, RoutedEventArgs e)
        {
            EntityName.Focus();
        }
    }
}
