/*
 * Code-behind for the sheet prompt's MetroWindow. Its only work is loading the XAML-defined layout
 * through InitializeComponent.
 */
using MahApps.Metro.Controls;
using System.Windows;

namespace alnevan.resourcebuilder.kBuilder.Project.App.AppConfiguration.ExportImportConfiguration.DocumentSheets.Sheet
{
    /// <summary>
    /// Interaction logic for SheetPromptView.xaml
    /// </summary>
    public partial class SheetPromptView : MetroWindow
    {
        #region Constructors

        public SheetPromptView()
        {
            this.InitializeComponent();
        }

        #endregion // Constructors
    }
}
