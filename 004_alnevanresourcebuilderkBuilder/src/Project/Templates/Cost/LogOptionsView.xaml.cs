/*
 * Code-behind for a WPF user control. The constructor builds the XAML content via
 * InitializeComponent and attaches OnLoaded to the Loaded event, and that handler has no body.
 */
using System.Windows;
using System.Windows.Controls;
using Gemini.Modules.Inspector;
using alnevan.resourcebuilder.kBuilder.Core;
using MahApps.Metro.IconPacks;

namespace alnevan.resourcebuilder.kBuilder.Project.Templates.Cost
{
    /// <summary>
    /// Interaction logic for LogOptionsView.xaml
    /// </summary>
    public partial class LogOptionsView : UserControl
    {
        public LogOptionsView()
        {
            InitializeComponent();
            Loaded += OnLoaded;
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
        }
    }
}
