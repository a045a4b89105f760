using System.Windows.Controls;

namespace alnevan.resourcebuilder.kBuilder.Inspectors {

    /// <summary>
    /// Interaction logic for DateTimeEditorView.xaml
    /// </summary>
    public partial class DateTimeEditorView : UserControl {

        /// <summary>
        /// InitializeComponent loads the paired XAML for the date/time picker.
        /// </summary>
        public DateTimeEditorView() {
            InitializeComponent();
        }
    }
}
