// Stand-in for Gemini's inspector editor views (Gemini.Modules.Inspector.Inspectors): plain controls
// bound to their editor's Value, for the editors kBuilder locates by name or creates.
using System.Windows.Controls;
using System.Windows.Data;

namespace Gemini.Modules.Inspector.Inspectors
{
    public class TextBoxEditorView : UserControl
    {
        public TextBoxEditorView()
        {
            var textBox = new TextBox();
            textBox.SetBinding(TextBox.TextProperty, new Binding("Value") { UpdateSourceTrigger = UpdateSourceTrigger.LostFocus });
            Content = textBox;
        }
    }

    public class CheckBoxEditorView : UserControl
    {
        public CheckBoxEditorView()
        {
            var checkBox = new CheckBox();
            checkBox.SetBinding(CheckBox.IsCheckedProperty, new Binding("Value"));
            Content = checkBox;
        }
    }

    public class EnumEditorView : UserControl
    {
        public EnumEditorView()
        {
            var comboBox = new ComboBox { DisplayMemberPath = "DisplayName", SelectedValuePath = "Value" };
            comboBox.SetBinding(ItemsControl.ItemsSourceProperty, new Binding("Items"));
            comboBox.SetBinding(System.Windows.Controls.Primitives.Selector.SelectedValueProperty, new Binding("Value"));
            Content = comboBox;
        }
    }
}
