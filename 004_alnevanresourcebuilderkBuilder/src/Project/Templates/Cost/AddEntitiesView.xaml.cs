/*
 * Code-behind for the entities step view. On load it focuses the ActiveItem element, and its
 * CollectionViewSource filter shows only AddEntityViewModel items whose IsVisible is true.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using alnevan.resourcebuilder.kBuilder.Project.App.EntityDef;

namespace alnevan.resourcebuilder.kBuilder.Project.Templates.Cost
{
    public partial class AddEntitiesView : UserControl
    {
        public AddEntitiesView()
        {
            this.InitializeComponent();

            Loaded += OnLoaded;
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            ActiveItem.Focus();
        }

        private void CollectionViewSource_Filter(object sender, FilterEventArgs e)
        {
            e.Accepted = ((AddEntityViewModel)e.Item).IsVisible;
        }
    }
}
