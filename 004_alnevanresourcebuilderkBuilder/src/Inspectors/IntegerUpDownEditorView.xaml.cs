/*
 * Code-behind for the integer up-down editor view; its constructor only loads the XAML layout.
 */
using System.Windows.Controls;

namespace alnevan.resourcebuilder.kBuilder.Inspectors
{
    /// <summary>
    /// Interaction logic for IntegerUpDownEditorView.xaml
    /// </summary>
    public partial class IntegerUpDownEditorView : UserControl
    {
        public IntegerUpDownEditorView()
        {
            InitializeComponent();
        }
    }
}
