/*
 * Code-behind for the thickness editor view; it only loads its XAML layout.
 */
using System.Windows.Controls;

namespace alnevan.resourcebuilder.kBuilder.Inspectors
{
    /// <summary>
    /// Interaction logic for ThicknessEditorView.xaml
    /// </summary>
    public partial class ThicknessEditorView : UserControl
    {
        public ThicknessEditorView()
        {
            InitializeComponent();
        }
    }
}
