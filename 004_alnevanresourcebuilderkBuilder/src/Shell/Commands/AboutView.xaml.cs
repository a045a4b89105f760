using MahApps.Metro.Controls;

namespace alnevan.resourcebuilder.kBuilder.Shell.Commands
{
    /// <summary>
    /// Interaction logic for AboutView.xaml
    /// </summary>
    public partial class AboutView : MetroWindow
    {
        /// <summary>
        /// Code-behind only loads the XAML window.
        /// </summary>
        public AboutView()
        {
            InitializeComponent();
        }
    }
}
