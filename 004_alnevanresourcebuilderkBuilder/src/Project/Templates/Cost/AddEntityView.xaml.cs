/*
 * When loaded, the control puts keyboard focus on EntityLabel; whenever Children gains a
 * selection, it scrolls that item into view and focuses the list.
 */
using System.Windows;
using System.Windows.Controls;

namespace alnevan.resourcebuilder.kBuilder.Project.Templates.Cost
{
    /// <summary>
    /// Interaction logic for AddEntityView.xaml
    /// </summary>
    public partial class AddEntityView : UserControl
    {
        public AddEntityView()
        {
            this.InitializeComponent();
            // Focus is set on Loaded because WPF can't focus an element before it is in the visual
            // tree.
            this.Loaded += this.OnLoaded;
            this.Children.SelectionChanged += this.OnSelectionChanged;
        }

        private void OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.AddedItems.Count > 0)
            {                
                // With several items added at once, only the first is scrolled to.
                Children.ScrollIntoView(e.AddedItems[0]);


                // This check keeps focus on an item inside the list rather than moving it to the
                // list itself.
                if (!Children.IsKeyboardFocusWithin)
                {
                    Children.Focus();
                }
            }
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            this.EntityLabel.Focus();
        }
    }
}
