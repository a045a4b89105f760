/*
 * Changes Delete and Backspace in the HiddenInput box so that a keystroke next to a zero-width
 * space (U+200B) removes two characters at once instead of one.
 */
using System.Windows;
using System.Windows.Input;

namespace alnevan.resourcebuilder.kBuilder.Project.App.HubDef.Variable.Expression;

public partial class ExpressionPromptView : MahApps.Metro.Controls.MetroWindow
{
    public ExpressionPromptView()
    {
        InitializeComponent();

        this.HiddenInput.PreviewKeyDown += HiddenInput_KeyDown;
    }

    // This handles the situation where the zero-width spaces need
    // to be removed when deleted
    private void HiddenInput_KeyDown(object sender, KeyEventArgs e)
    {
        // Pressed the delete key
        if (e.Key == Key.Delete && string.IsNullOrEmpty(this.HiddenInput.SelectedText))
        {
            // Delete with nothing selected needs at least two characters after the caret. If the
            // first is U+200B, it and the next character are cut and the caret stays put; for
            // example a, U+200B, b, U+200B with the caret at 1 becomes a, U+200B.
            var cursorIndex = this.HiddenInput.CaretIndex;
            if (this.HiddenInput.Text.Length > (cursorIndex + 1) && this.HiddenInput.Text.Length > 0)
            {

                // If the next character is a zero-width space
                if (this.HiddenInput.Text[cursorIndex] == '\u200b')
                {
                    var text = this.HiddenInput.Text.Substring(0, cursorIndex)
                        + this.HiddenInput.Text.Substring(cursorIndex + 2);
                    this.HiddenInput.Text = text;
                    this.HiddenInput.CaretIndex = cursorIndex;
                    e.Handled = true;
                }
            }
        }
        else if (e.Key == Key.Back && string.IsNullOrEmpty(this.HiddenInput.SelectedText))
        {
            // Backspace needs two characters before the caret and U+200B at the caret; those two
            // earlier characters are cut and the caret moves back two. Setting e.Handled stops the
            // box from also making its own one-character edit.
            var cursorIndex = this.HiddenInput.CaretIndex;
            if (cursorIndex >= 2 && this.HiddenInput.Text.Length > cursorIndex)
            {
                // If the character at the caret is a zero-width space
                if (this.HiddenInput.Text[cursorIndex] == '\u200b')
                {
                    var text = this.HiddenInput.Text.Substring(0, cursorIndex - 2)
                        + this.HiddenInput.Text.Substring(cursorIndex);
                    this.HiddenInput.Text = text;
                    this.HiddenInput.CaretIndex = cursorIndex - 2;
                    e.Handled = true;
                }
            }
        }
    }
}
