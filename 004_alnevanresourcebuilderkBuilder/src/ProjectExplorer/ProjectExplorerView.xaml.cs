/*
 * Code-behind for the Project Explorer view; the constructor only loads its XAML content through
 * InitializeComponent.
 */
using alnevan.resourcebuilder.kBuilder.ProjectExplorer.Behaviors;
using System.Windows.Controls;

namespace alnevan.resourcebuilder.kBuilder.ProjectExplorer
{
    /// <summary>
    /// Interaction logic for ProjectExplorerView.xaml
    /// </summary>
    public partial class ProjectExplorerView : UserControl
    {
        public ProjectExplorerView()
        {
            InitializeComponent();
        }
    }
}
