using System.Windows.Controls;

namespace alnevan.resourcebuilder.kBuilder.Inspectors
{
    /// <summary>
    /// Interaction logic for PathEditorView.xaml
    /// </summary>
    public partial class PathEditorView : UserControl
    {
        /// <summary>
        /// View for the path editor.
        /// </summary>
        public PathEditorView()
        {
            InitializeComponent();
        }
    }
}
