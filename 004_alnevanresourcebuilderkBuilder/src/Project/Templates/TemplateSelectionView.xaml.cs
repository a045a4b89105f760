/*
 * Code-behind for the template selection view; it only loads the XAML layout.
 */
using System.Windows.Controls;

namespace alnevan.resourcebuilder.kBuilder.Project.Templates
{
    public partial class TemplateSelectionView : UserControl
    {
        public TemplateSelectionView()
        {
            InitializeComponent();
        }
    }
}
