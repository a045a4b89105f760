/*
 * Code-behind for the text box with prompt button editor view; it only loads the XAML layout.
 */
using System.Windows.Controls;

namespace alnevan.resourcebuilder.kBuilder.Inspectors
{
    /// <summary>
    /// Interaction logic for TextBoxWithPromptEditorView.xaml
    /// </summary>
    public partial class TextBoxWithPromptEditorView : UserControl
    {
        public TextBoxWithPromptEditorView()
        {
            InitializeComponent();
        }
    }
}
