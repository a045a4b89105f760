/*
 * Code-behind for the culture prompt, a MahApps Metro window whose constructor only loads its XAML
 * layout.
 */
using System.Windows;
using System.Windows.Controls;
using MahApps.Metro.Controls;

namespace alnevan.resourcebuilder.kBuilder.Project.App.Culture {
	/// <summary>
	/// Interaction logic for CulturePromptView.xaml
	/// </summary>
	public partial class CulturePromptView : MetroWindow {
		public CulturePromptView() {
			InitializeComponent();
		}
	}
}
