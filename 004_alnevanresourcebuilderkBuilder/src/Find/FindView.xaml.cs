/*
 * Code-behind for the find results view that runs the selected hit's callback when the grid is
 * double-clicked.
 */
using DevExpress.Xpf.Core;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace alnevan.resourcebuilder.kBuilder.Find
{
    /// <summary>
    /// Interaktionslogik für FindView.xaml
    /// </summary>
    public partial class FindView : UserControl
    {
        public FindView()
        {
            InitializeComponent();
        }

        private void OnDataGridMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            var dataGrid = sender as DataGrid;

            // Acts only when exactly one row is selected; no selection or multiple selections are
            // ignored.
            if (dataGrid.SelectedItems == null || dataGrid.SelectedItems.Count != 1)
                return;

            // The selected row must be a FindItem, or this cast throws.
            var findItem = (FindItem)dataGrid.SelectedItem;
            if (findItem.OnClick != null)
                findItem.OnClick(findItem);
        }
    }
}
