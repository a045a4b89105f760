/*
 * Code-behind for a WPF user control whose constructor only loads its XAML layout; it holds no
 * state or logic of its own.
 */
using System.Windows;
using System.Windows.Controls;

namespace alnevan.resourcebuilder.kBuilder.Shell.ApplicationRepository
{
    /// <summary>
    /// Interaction logic for DevGroupView.xaml
    /// </summary>
    public partial class DevGroupView : UserControl
    {
        #region constructors

        public DevGroupView()
        {
            InitializeComponent();
        }

        #endregion
    }
}
