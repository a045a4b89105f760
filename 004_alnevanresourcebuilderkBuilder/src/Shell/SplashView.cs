/*
 * Code-behind for the splash window, a MahApps MetroWindow whose constructor only loads its XAML
 * layout.
 */
using System.CodeDom.Compiler;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace alnevan.resourcebuilder.kBuilder.Shell
{
    /// <summary>
    /// Interaction logic for SplashView.xaml
    /// </summary>
    public partial class SplashView : MahApps.Metro.Controls.MetroWindow
    {
        public SplashView()
        {
            this.InitializeComponent();
        }
    }
}
