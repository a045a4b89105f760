/*
 * Code-behind for the collection editor prompt view; it builds the view from XAML and hooks its
 * Loaded event.
 */
using System.Windows;

namespace alnevan.resourcebuilder.kBuilder.Shell
{
	public partial class CollectionEditorPromptView
	{
		public CollectionEditorPromptView()
		{
			InitializeComponent();
			Loaded += OnLoaded;
		}

		private void OnLoaded(object sender, RoutedEventArgs e)
		{
		}
	}
}
