/*
 * Code-behind for the find window, a MahApps Metro window whose constructor only loads its layout
 * from XAML.
 */
using MahApps.Metro.Controls;
using System.Windows;

namespace alnevan.resourcebuilder.kBuilder.Project.App.Script.Find
{
    /// <summary>
    /// Interaction logic for FindView.xaml
    /// </summary>
    public partial class FindView : MetroWindow
    {
        public FindView()
        {
            InitializeComponent();
        }
    }
}
