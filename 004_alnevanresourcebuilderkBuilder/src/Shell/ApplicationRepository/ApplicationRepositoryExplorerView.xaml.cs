/*
 * Code-behind for a WPF user control. Its only code is the constructor, which builds the control
 * from its matching XAML.
 */
using alnevan.resourcebuilder.kBuilder.Controls;
using alnevan.resourcebuilder.kBuilder.Helpers;
using Notification.Wpf;
using System.Windows;
using System.Windows.Controls;

namespace alnevan.resourcebuilder.kBuilder.Shell.ApplicationRepository
{
    /// <summary>
    /// Interaction logic for ApplicationRepositoryExplorerView.xaml
    /// </summary>
    public partial class ApplicationRepositoryExplorerView : UserControl
    {
        public ApplicationRepositoryExplorerView()
        {
            // InitializeComponent creates the XAML-named elements, so nothing may touch them
            // before this call.
            InitializeComponent();
        }
    }
}
