/*
 * Code-behind for the check combo box editor view; its constructor only loads the matching XAML
 * layout.
 */
using System.Windows.Controls;

namespace alnevan.resourcebuilder.kBuilder.Inspectors {

    /// <summary>
    /// Interaction logic for CheckComboBoxEditorView.xaml
    /// </summary>
    public partial class CheckComboBoxEditorView : UserControl {

        public CheckComboBoxEditorView() {
            InitializeComponent();
        }
    }
}
