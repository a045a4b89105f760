/*
 * Code-behind for the entity editor: on load it focuses EntityLabel, and whenever the Children
 * list gains a selection it scrolls that item into view and focuses the list if keyboard focus is
 * not already within it.
 */
using System.Windows;
using System.Windows.Controls;

namespace alnevan.resourcebuilder.kBuilder.Project.Templates.Hub
{
	public partial class AddEntityView : UserControl
	{
		public AddEntityView()
		{
			InitializeComponent();
			Loaded += OnLoaded;
			Children.SelectionChanged += OnSelectionChanged;
		}

        void OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.AddedItems.Count > 0)
            {
                Children.ScrollIntoView(e.AddedItems[0]);
                if (!Children.IsKeyboardFocusWithin)
                {
                    Children.Focus();
                }
            }
        }

        void OnLoaded(object sender, RoutedEventArgs e)
        {
            EntityLabel.Focus();
        }
	}
}
