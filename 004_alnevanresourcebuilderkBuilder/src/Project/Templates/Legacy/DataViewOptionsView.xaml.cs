/*
 * Code-behind that builds the XAML-defined data view options view and attaches a Loaded handler
 * that does nothing.
 */
using System.Windows;
using System.Windows.Controls;
using Caliburn.Micro;
using alnevan.galnelio.utility;
using alnevan.resourcebuilder.kBuilder.Core;

namespace alnevan.resourcebuilder.kBuilder.Project.Templates.Legacy
{
    public partial class DataViewOptionsView : UserControl
    {

        public DataViewOptionsView()
        {
            InitializeComponent();
            Loaded += OnLoaded;
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
        }
    }
}
