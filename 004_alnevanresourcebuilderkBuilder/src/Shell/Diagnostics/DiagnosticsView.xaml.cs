/*
 * Code-behind for the diagnostics view; the constructor only loads the control tree defined in
 * XAML.
 */
using System.Windows.Controls;

namespace alnevan.resourcebuilder.kBuilder.Shell.Diagnostics
{
    /// <summary>
    /// Interaction logic for DiagnosticsView.xaml
    /// </summary>
    public partial class DiagnosticsView : UserControl
    {
        public DiagnosticsView()
        {
            InitializeComponent();
        }
    }
}
