/*
 * Code-behind for the domain apps prompt, a MahApps Metro window whose constructor only loads its
 * XAML content.
 */
using MahApps.Metro.Controls;

namespace alnevan.resourcebuilder.kBuilder.Project.Report.Reference
{
    /// <summary>
    /// Interaction logic for DomainAppsPromptView.xaml
    /// </summary>
    public partial class DomainAppsPromptView : MetroWindow
    {
        public DomainAppsPromptView()
        {
            this.InitializeComponent();
        }
    }
}
