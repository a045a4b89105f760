/*
 * Code-behind for a MahApps Metro window; the constructor only loads its XAML.
 */
using MahApps.Metro.Controls;

namespace alnevan.resourcebuilder.kBuilder.Project
{
    public partial class OpenReportsPromptView : MetroWindow
    {
        public OpenReportsPromptView()
        {
            InitializeComponent();
        }
    }
}
