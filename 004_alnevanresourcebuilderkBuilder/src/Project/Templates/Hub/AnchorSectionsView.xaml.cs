/*
 * Code-behind for a user control that loads its XAML content in the constructor and attaches a
 * Loaded handler with an empty body.
 */
using System.Windows;
using System.Windows.Controls;

namespace alnevan.resourcebuilder.kBuilder.Project.Templates.Hub
{
    /// <summary>
    /// Interaction logic for AnchorSectionsView.xaml
    /// </summary>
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
