using System.Windows.Controls;

namespace alnevan.resourcebuilder.kBuilder.Project.App.Report
{
    public partial class ReportView
    {
        public ReportView()
        {
            // This builds the mainGrid that shows the report designer's window (Handle) through
            // HandleToFrameworkElementConverter.
            InitializeComponent();
        }
    }
}
