/*
 * Code-behind for the report prompt view; its constructor only loads the XAML components.
 */
using System.Windows.Controls;

namespace alnevan.resourcebuilder.kBuilder.Project.App.Report
{
    public partial class ReportPromptView
    {
        public ReportPromptView()
        {
            InitializeComponent();
        }
    }
}
