/*
 * Code-behind for the external report's WPF view; the constructor only loads the XAML-defined
 * content.
 */
using System.Windows.Controls;

namespace alnevan.resourcebuilder.kBuilder.Project.Report
{
    /// <summary>
    /// Interaction logic for ExternalReportView.xaml
    /// </summary>
    public partial class ExternalReportView : UserControl
    {
        #region Construction

        public ExternalReportView()
        {
            this.InitializeComponent();
        }

        #endregion
    }
}
