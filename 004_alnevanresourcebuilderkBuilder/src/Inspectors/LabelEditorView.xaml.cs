using System.Windows.Controls;

namespace alnevan.resourcebuilder.kBuilder.Inspectors
{
    /// <summary>
    /// Interaction logic for LabelEditorView.xaml
    /// </summary>
    public partial class LabelEditorView : UserControl
    {
        /// <summary>
        /// View for the label editor.
        /// </summary>
        public LabelEditorView()
        {
            InitializeComponent();
        }
    }
}
