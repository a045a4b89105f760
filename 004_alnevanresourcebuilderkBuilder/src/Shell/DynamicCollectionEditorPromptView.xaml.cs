/*
 * Code-behind for the dynamic collection editor prompt view; it builds the view from XAML and
 * hooks its Loaded event.
 */
using System.Windows;

namespace alnevan.resourcebuilder.kBuilder.Shell
{
    public partial class DynamicCollectionEditorPromptView
    {
        public DynamicCollectionEditorPromptView()
        {
            InitializeComponent();
            Loaded += OnLoaded;
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
        }
    }    
}
