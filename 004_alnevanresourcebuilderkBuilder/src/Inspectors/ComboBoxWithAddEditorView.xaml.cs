/*
 * Code-behind for the combo box with add editor view; its constructor only loads the XAML layout.
 */
using System.Windows.Controls;

namespace alnevan.resourcebuilder.kBuilder.Inspectors {

    /// <summary>
    /// Interaction logic for ComboBoxWithAddEditorView.xaml
    /// </summary>
    public partial class ComboBoxWithAddEditorView : UserControl {

        public ComboBoxWithAddEditorView() {
            InitializeComponent();
        }
    }
}
