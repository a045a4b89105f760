/*
 * Handles the colour editor's screen picker: starting a pick takes a snapshot of the current
 * colour, hovering and picking write the colour into the view model's string Value, and cancelling
 * writes the snapshot back. Colours are stored in their WPF string form.
 */
using System;
using System.Windows.Controls;
using System.Windows.Media;

namespace alnevan.resourcebuilder.kBuilder.Inspectors
{
    /// <summary>
    /// Interaction logic for StringColorEditorView.xaml
    /// </summary>
    public partial class StringColorEditorView : UserControl
    {
        /// <summary>
        /// Colour in effect when picking started, written back on cancel.
        /// </summary>
        private System.Windows.Media.Color _originalColor;

        public StringColorEditorView()
        {
            InitializeComponent();
        }

        private void OnScreenColorPickerPickingStarted(object sender, EventArgs e)
        {
            var value = ((StringColorEditorViewModel)DataContext).Value;
            // An empty value is recorded as Transparent, so cancelling writes Transparent's string
            // rather than an empty one.
            if (string.IsNullOrWhiteSpace(value))
            {
                _originalColor = Colors.Transparent;
                return;
            }

            // Text that is not a colour WPF recognises is stored as Transparent too.
            try
            {
                _originalColor = (Color)ColorConverter.ConvertFromString(value);
            }
            catch (FormatException)
            {
                _originalColor = Colors.Transparent;
            }
        }

        private void OnScreenColorPickerPickingCancelled(object sender, EventArgs e)
        {
            ((StringColorEditorViewModel)DataContext).Value = _originalColor.ToString();
        }

        /// <summary>
        /// Each hovered colour is written into Value at once, giving a live preview until the pick
        /// is confirmed or cancelled.
        /// </summary>
        private void OnScreenColorPickerColorHovered(object sender, Gemini.Modules.Inspector.Controls.ColorEventArgs e)
        {
            ((StringColorEditorViewModel)DataContext).Value = e.Color.ToString();
        }

        private void OnScreenColorPickerColorPicked(object sender, Gemini.Modules.Inspector.Controls.ColorEventArgs e)
        {
            ((StringColorEditorViewModel)DataContext).Value = e.Color.ToString();
        }
    }
}
