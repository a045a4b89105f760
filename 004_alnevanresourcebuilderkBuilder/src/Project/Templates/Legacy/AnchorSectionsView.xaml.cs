/*
 * Code-behind that builds the XAML-defined anchor sections view and attaches a Loaded handler that
 * does nothing.
 */
using System.Windows;
using System.Windows.Controls;

namespace alnevan.resourcebuilder.kBuilder.Project.Templates.Legacy
{
    public partial class AnchorSectionsView : UserControl
    {

        public AnchorSectionsView()
        {
            InitializeComponent();
            Loaded += OnLoaded;
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
        }
    }

}
