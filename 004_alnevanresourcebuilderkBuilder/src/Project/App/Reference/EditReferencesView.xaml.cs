/*
 * Code-behind for the references window, a MahApps MetroWindow that only builds its XAML content.
 */
using System.Windows.Controls;
using MahApps.Metro.Controls;

namespace alnevan.resourcebuilder.kBuilder.Project.App.Reference
{
    public partial class EditReferencesView : MetroWindow
    {
        public EditReferencesView()
        {
            InitializeComponent();
        }
    }
}
