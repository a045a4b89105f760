/*
 * Code-behind for the flags editor view; its constructor only loads the layout defined in XAML.
 */
using System.Windows.Controls;

namespace alnevan.resourcebuilder.kBuilder.Inspectors
{
    /// <summary>
    /// Interaction logic for EnumFlagsEditorView.xaml
    /// </summary>
    public partial class EnumFlagsEditorView : UserControl
    {
        public EnumFlagsEditorView()
        {
            InitializeComponent();
        }
    }
}
