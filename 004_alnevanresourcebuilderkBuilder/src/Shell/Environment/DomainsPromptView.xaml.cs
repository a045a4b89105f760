/*
 * Code-behind for the domain prompt window. It only loads the layout declared in XAML through
 * InitializeComponent and adds no behaviour of its own.
 */
using alnevan.galnelio.domain;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Core.Dynamic;
using Model = alnevan.resourcebuilder.kBuilder.Shell.Environment;

using MahApps.Metro.Controls;

namespace alnevan.resourcebuilder.kBuilder.Shell.Environment
{
    /// <summary>
    /// Interaction logic for DomainsPromptView.xaml
    /// </summary>
    public partial class DomainsPromptView : MetroWindow
    {
        public DomainsPromptView()
        {
            InitializeComponent();
        }

    }
}
