/*
 * Window code-behind that only loads its XAML layout through InitializeComponent.
 */
using MahApps.Metro.Controls;

namespace alnevan.resourcebuilder.kBuilder.Shell
{
	public partial class PromptSelectionView : MetroWindow
    {
		public PromptSelectionView()
        {
			InitializeComponent();
		}
	}
}
