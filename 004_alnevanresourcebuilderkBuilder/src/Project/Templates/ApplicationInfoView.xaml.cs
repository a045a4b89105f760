/*
 * Code-behind for the application info view that moves keyboard focus to the ApplicationLabel
 * field once the control has loaded.
 */
using System.Windows;
using System.Windows.Controls;

namespace alnevan.resourcebuilder.kBuilder.Project.Templates
{
    public partial class ApplicationInfoView : UserControl
    {
        public ApplicationInfoView()
        {
            InitializeComponent();
            // Focus waits for Loaded because the named field cannot take focus before the control
            // is in the visual tree.
            Loaded += OnLoaded;
        }

        /// <summary>
        /// Sets the focus to the ApplicationLabel textbox
        /// </summary>
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            ApplicationLabel.Focus();
        }
    }
}
