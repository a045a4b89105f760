/*
 * Code-behind for the add-entities view that gives keyboard focus to the element named ActiveItem
 * when the control loads.
 */
using System.Windows;
using System.Windows.Controls;

namespace alnevan.resourcebuilder.kBuilder.Project.Templates.Legacy
{
    public partial class AddEntitiesView : UserControl
    {
        public AddEntitiesView()
        {
            InitializeComponent();

            // Subscribed after InitializeComponent so ActiveItem exists by the time Loaded fires.
            Loaded += OnLoaded;
        }

        /// <summary>
        /// Sets the focus on the active item
        /// </summary>
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            ActiveItem.Focus();
        }
    }
}
