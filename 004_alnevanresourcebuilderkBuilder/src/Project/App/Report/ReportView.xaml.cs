using System.Windows.Controls;

namespace alnevan.resourcebuilder.kBuilder.Project.App.Report
{
    public partial class ReportView
    {
        public ReportView()
        {
            // This builds the empty mainGrid that hosts the report designer.
            InitializeComponent();
        }
    }
}
