/*
 * Code-behind for the edit references prompt, a MahApps Metro window that only loads its XAML
 * content.
 */
using MahApps.Metro.Controls;

namespace alnevan.resourcebuilder.kBuilder.Project.Report.Reference
{
    /// <summary>
    /// Interaction logic for EditReferencesView.xaml
    /// </summary>
    public partial class EditReferencesView : MetroWindow
    {
        public EditReferencesView()
        {
            this.InitializeComponent();
        }
    }
}
