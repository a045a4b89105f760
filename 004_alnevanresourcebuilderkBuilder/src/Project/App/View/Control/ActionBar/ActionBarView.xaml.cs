/*
 * Code-behind for the action bar control, which only loads the XAML-defined layout in its
 * constructor.
 */
using System.Windows.Controls;

namespace alnevan.resourcebuilder.kBuilder.Project.App.View.Control.ActionBar
{
    /// <summary>
    /// Interaction logic for ActionBarView.xaml
    /// </summary>
    public partial class ActionBarView : UserControl
    {
        public ActionBarView()
        {
            InitializeComponent();
        }
    }
}
