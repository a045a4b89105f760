/*
 * Code-behind for the entities view; once the control has loaded, it moves keyboard focus to the
 * element named ActiveItem.
 */
using System.Windows;
using System.Windows.Controls;

namespace alnevan.resourcebuilder.kBuilder.Project.Templates.Hub
{
	public partial class AddEntitiesView : UserControl
	{
		public AddEntitiesView()
		{
			InitializeComponent();
			Loaded += OnLoaded;
		}

        void OnLoaded(object sender, RoutedEventArgs e)
        {
            ActiveItem.Focus();
        }
	}
}
