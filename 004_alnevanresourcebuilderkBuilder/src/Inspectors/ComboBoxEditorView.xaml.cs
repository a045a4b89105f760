using System.Windows.Controls;

namespace alnevan.resourcebuilder.kBuilder.Inspectors {

    /// <summary>
    /// Interaction logic for ComboBoxEditorView.xaml
    /// </summary>
    public partial class ComboBoxEditorView : UserControl {

        /// <summary>
        /// InitializeComponent loads the paired XAML for the single-select drop-down.
        /// </summary>
        public ComboBoxEditorView() {
            InitializeComponent();
        }
    }
}
