/*
 * Code-behind for the feedback window; it only loads the layout declared in XAML.
 */
using System.Net.Mail;
using System.Windows.Controls;

using MahApps.Metro.Controls;

namespace alnevan.resourcebuilder.kBuilder.Shell.Feedback
{
    /// <summary>
    /// Interaction logic for ProvideFeedbackView.xaml
    /// </summary>
    public partial class ProvideFeedbackView : MetroWindow
    {
        public ProvideFeedbackView()
        {
            InitializeComponent();
        }

    }
}
