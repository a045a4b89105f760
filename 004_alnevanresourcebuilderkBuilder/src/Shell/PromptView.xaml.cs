/*
 * Window code-behind that only loads its XAML-defined prompt layout through InitializeComponent.
 */
using MahApps.Metro.Controls;
using System.Windows;
using System.Windows.Controls;

namespace alnevan.resourcebuilder.kBuilder.Shell
{
	public partial class PromptView : MetroWindow
    {
        #region Constructors

        public PromptView()
        {
			InitializeComponent();
        }

        #endregion Constructors
    }
}
