/*
 * Code-behind for a Metro window that only loads its markup and holds no logic or state of its
 * own.
 */
using ICSharpCode.TreeView;
using System.Windows;
using System.Windows.Controls;
using alnevan.resourcebuilder.kBuilder.Controls;
using MahApps.Metro.Controls;

namespace alnevan.resourcebuilder.kBuilder.Shell.Environment
{
    /// <summary>
    /// Interaction logic for ProjectPromptView.xaml
    /// </summary>
    public partial class ProjectPromptView : MetroWindow
    {
        public ProjectPromptView()
        {
            InitializeComponent();
        }
    }
}
