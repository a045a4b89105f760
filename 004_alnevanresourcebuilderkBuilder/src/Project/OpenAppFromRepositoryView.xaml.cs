/*
 * Code-behind for a MahApps Metro window whose constructor only loads its XAML content.
 */
using MahApps.Metro.Controls;

namespace alnevan.resourcebuilder.kBuilder.Project
{
    public partial class OpenAppFromRepositoryView : MetroWindow
    {
        public OpenAppFromRepositoryView()
        {
            InitializeComponent();
        }
    }
}
