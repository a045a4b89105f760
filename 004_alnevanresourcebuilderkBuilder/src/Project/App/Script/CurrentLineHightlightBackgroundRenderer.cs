/*
 * Highlights the line the Debugger is stopped on with a yellow-green background and black text,
 * and scrolls the editor to it. Each CurrentLineChanged replaces the single colorizer and the
 * single entry in Lines on the UI dispatcher. A current line of 0 clears the highlight.
 */
using ICSharpCode.AvalonEdit;
using ICSharpCode.AvalonEdit.Rendering;
using System.Windows;
using System.Windows.Media;

namespace alnevan.resourcebuilder.kBuilder.Project.App.Script
{
    public sealed class CurrentLineHightlightBackgroundRenderer : HighlightLineBackgroundRenderer
    {
        private TextEditor _textEditor;
        private Debugger _debugger;
        /// <summary>
        /// Colorizer last added for the current line, removed before the next one is added.
        /// </summary>
        private LineColorizer? _lineColorizer;

        protected override Color HightlightColor
        {
            get
            {
                return Color.FromRgb(0xc5, 0xc8, 0x70);
            }
        }

        protected override Color HightlightBorderColor
        {
            get
            {
                return Color.FromRgb(0x88, 0x88, 0x88);
            }
        }

        public CurrentLineHightlightBackgroundRenderer(Debugger debugger, TextEditor textEditor)
        {
            _debugger = debugger;
            _textEditor = textEditor;
            debugger.CurrentLineChanged += OnCurrentLineChanged;
        }

        private void OnCurrentLineChanged()
        {
            _textEditor.TextArea.TextView.Dispatcher.Invoke(() =>
            {
                if(_lineColorizer != null)
                {
                    _textEditor.TextArea.TextView.LineTransformers.Remove(_lineColorizer);
                }

                Lines.Clear();
                
                // Line numbers are 1-based and LineColorizer rejects values below 1, so 0 or less
                // means there is nothing to highlight.
                if(_debugger.CurrentLine > 0)
                {
                    Lines.Add(_debugger.CurrentLine);

                    _lineColorizer = new LineColorizer(_debugger.CurrentLine)
                    {
                        ForegroundColor = Colors.Black
                    };
                    _textEditor.TextArea.TextView.LineTransformers.Add(_lineColorizer);
                    _textEditor.ScrollTo(_debugger.CurrentLine, 0);
                }

                // Redrawing the background layer makes Draw pick up the changed Lines.
                _textEditor.TextArea.TextView.InvalidateLayer(KnownLayer.Background);

            });
        }
    }
}
