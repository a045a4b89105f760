/*
 * Code-behind for the cost info view: after building the XAML content, it moves keyboard focus to
 * the EntityDefName element once the control has loaded.
 */
using System.Windows;
using System.Windows.Controls;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Shell;

namespace alnevan.resourcebuilder.kBuilder.Project.Templates.Cost
{
    public partial class CostInfoView : UserControl
    {
        public CostInfoView()
        {
            InitializeComponent();
            this.Loaded += OnLoaded;
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            this.EntityDefName.Focus();
        }
    }
}
