/*
 * Code-behind for the margin editor view; its constructor only loads the XAML layout.
 */
using System.Windows.Controls;

namespace alnevan.resourcebuilder.kBuilder.Inspectors
{
    /// <summary>
    /// Interaction logic for MarginEditorView.xaml
    /// </summary>
    public partial class MarginEditorView : UserControl
    {
        public MarginEditorView()
        {
            InitializeComponent();
        }
    }
}
