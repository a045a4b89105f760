using System.Windows.Controls;

namespace alnevan.resourcebuilder.kBuilder.Inspectors
{
    /// <summary>
    /// Interaction logic for ImageEditorView.xaml
    /// </summary>
    public partial class ImageEditorView : UserControl
    {
        /// <summary>
        /// View for the image editor.
        /// </summary>
        public ImageEditorView()
        {
            InitializeComponent();
        }
    }
}
