/*
 * Window code-behind for the domain picker; it only loads the layout defined in XAML.
 */
using System.Windows;
using MahApps.Metro.Controls;

namespace alnevan.resourcebuilder.kBuilder.Shell.Environment
{
    /// <summary>
    /// Interaction logic for InstallDomainsPromptView.xaml
    /// </summary>
    public partial class InstallDomainsPromptView : MetroWindow
    {
        #region Constructors

        public InstallDomainsPromptView()
        {
            this.InitializeComponent();
        }

        #endregion
    }
}
