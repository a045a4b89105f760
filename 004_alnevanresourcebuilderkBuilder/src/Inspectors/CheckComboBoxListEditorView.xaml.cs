/*
 * Code-behind for the check combo box list editor view; its constructor only loads the XAML
 * layout.
 */
using System.Windows.Controls;

namespace alnevan.resourcebuilder.kBuilder.Inspectors {

    /// <summary>
    /// Interaction logic for CheckComboBoxListEditorView.xaml
    /// </summary>
    public partial class CheckComboBoxListEditorView : UserControl {

        public CheckComboBoxListEditorView() {
            InitializeComponent();
        }
    }
}
