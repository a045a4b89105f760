/*
 * Paints breakpoint lines in an AvalonEdit text view with a dark red background and white text,
 * and keeps them in step with a Debugger. When the breakpoints change, the whole set of
 * highlighted lines and colorizers is rebuilt. When the current line changes, only the colorizers
 * are swapped, so the line the debugger is stopped on has no white text. That line's text color is
 * left to the current-line renderer. Both handlers do their work on the view's dispatcher.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ICSharpCode.AvalonEdit.Rendering;
using System.Windows.Media;
using System.Windows;
using ICSharpCode.AvalonEdit;

namespace alnevan.resourcebuilder.kBuilder.Project.App.Script
{
    public sealed class BreakPointHightlightBackgroundRenderer : HighlightLineBackgroundRenderer
    {
        private TextView _textView;
        private Debugger _debugger;
        /// <summary>
        /// Debugger line last seen by this renderer; it is compared with the breakpoint lines to
        /// decide which line skips its white-text colorizer.
        /// </summary>
        private int _currentLine;

        protected override Color HightlightColor
        {
            get
            {
                return Color.FromRgb(0x76, 0x2c, 0x2c);
            }
        }

        protected override Color HightlightBorderColor
        {
            get
            {
                return Color.FromRgb(0x88, 0x88, 0x88);
            }
        }

        /// <summary>
        /// Colorizers this renderer added to the text view, kept so they can be removed from
        /// LineTransformers without touching other transformers.
        /// </summary>
        private List<LineColorizer> _lineColorizers = new List<LineColorizer>();

        public BreakPointHightlightBackgroundRenderer(Debugger debugger, TextView textView)
        {
            _debugger = debugger;
            _textView = textView;
            // Captured at construction so the first breakpoint rebuild already knows which line to
            // leave without a colorizer.
            _currentLine = _debugger.CurrentLine;

            debugger.BreakPointsChanged += OnBreakPointsChanged;
            debugger.CurrentLineChanged += OnCurrentLineChanged;
        }

        private void OnCurrentLineChanged()
        {
            _textView.Dispatcher.Invoke(() =>
            {
                if (Lines.Contains(_currentLine))
                {
                    AddColorizer(_currentLine);
                }

                _currentLine = _debugger.CurrentLine;

                if (Lines.Contains(_currentLine))
                {
                    RemoveColorizer(_currentLine);
                }
            });
        }

        private void OnBreakPointsChanged()
        {
            _textView.Dispatcher.Invoke(() =>
            {
                // Rebuilds from scratch: every previous colorizer is detached first, so removed
                // breakpoints lose their coloring.
                _lineColorizers.ForEach(lc => { _textView.LineTransformers.Remove(lc); });
                _lineColorizers.Clear();

                Lines.Clear();

                foreach (var bp in _debugger.GetAllBreakPoints())
                {
                    Lines.Add(bp.LineNumber);
                    // The current debugger line still gets its background bar but no white
                    // colorizer.
                    if(_currentLine != bp.LineNumber)
                    {
                        AddColorizer(bp.LineNumber);
                    }
                }

                _textView.InvalidateVisual();
            });
        }

        private void AddColorizer(int lineNumber)
        {
            var lineColorizeer = new LineColorizer(lineNumber)
            {
                ForegroundColor = Colors.White
            };
            _textView.LineTransformers.Add(lineColorizeer);
            _lineColorizers.Add(lineColorizeer);

            _textView.InvalidateVisual();
        }

        private void RemoveColorizer(int lineNumber)
        {
            // First throws when no colorizer is tracked for the line, so this is only called for
            // lines found in Lines.
            var lineColorizeer = _lineColorizers.First(lc => lc.LineNumber == lineNumber);
            _textView.LineTransformers.Remove(lineColorizeer);
            _lineColorizers.Remove(lineColorizeer);

            _textView.InvalidateVisual();
        }
    }
}
