/*
 * Code-behind for the anchor sections view: it builds the XAML content and attaches a Loaded
 * handler whose body is empty.
 */
using System.Windows;
using System.Windows.Controls;

namespace alnevan.resourcebuilder.kBuilder.Project.Templates.Cost
{
    public partial class AnchorSectionsView : UserControl
    {
        public AnchorSectionsView()
        {
            InitializeComponent();
            this.Loaded += OnLoaded;
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
        }
    }
}
