/*
 * Code-behind for the log options user control: the constructor builds its XAML-defined content
 * and subscribes OnLoaded to Loaded.
 */
using System.Windows;
using System.Windows.Controls;

namespace alnevan.resourcebuilder.kBuilder.Project.Templates.Hub
{
    public partial class LogOptionsView : UserControl
    {
        public LogOptionsView()
        {
            InitializeComponent();
            this.Loaded += this.OnLoaded;
        }

        private void OnLoaded( object sender, RoutedEventArgs e )
        {
        }
    }
}
