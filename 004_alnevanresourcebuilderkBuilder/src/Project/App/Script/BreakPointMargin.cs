/*
 * Draws an 18-pixel-wide gutter beside the editor that shows a breakpoint image on each visible
 * breakpoint line and toggles breakpoints on click. Breakpoints live in the Debugger. The margin
 * reads them while rendering and calls AddBreakPoint or RemoveBreakPoint on clicks. It redraws
 * when the Debugger raises BreakPointsChanged or the text view scrolls.
 */
using ICSharpCode.AvalonEdit;
using ICSharpCode.AvalonEdit.Editing;
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;


using ICSharpCode.AvalonEdit.Rendering;
using ICSharpCode.AvalonEdit.Utils;
using alnevan.resourcebuilder.kBuilder.Helpers;

namespace alnevan.resourcebuilder.kBuilder.Project.App.Script
{
    public sealed class BreakPointMargin : AbstractMargin
    {
        private Debugger _debugger;

        private TextView _textView;
        private ImageSource _breakPointImage;
        private SolidColorBrush _backgroundBrush;

        public BreakPointMargin(Debugger debugger, TextView textView)
        {
            _debugger = debugger;
            _textView = textView;

            _textView.ScrollOffsetChanged += OnScrollOffsetChanged;
            // Gutter fill color, parsed once and reused on every render.
            _backgroundBrush = (SolidColorBrush)new BrushConverter().ConvertFromString("#3F3F46");

            _breakPointImage = new BitmapImage(ImageSourceHelper.GetResource("BreakPoint.png"));
            // Frozen so the same image can be drawn repeatedly without change tracking.
            _breakPointImage.Freeze();

            _debugger.BreakPointsChanged += OnBreakPointsChanged;

            var highlighter = textView.Document.ServiceProvider.GetService(typeof(ICSharpCode.AvalonEdit.Highlighting.IHighlighter)) as ICSharpCode.AvalonEdit.Highlighting.IHighlighter;
        }

        private void OnScrollOffsetChanged(object sender, EventArgs e)
        {
            // OnRender walks VisualLines, which can only be used while they are valid, so the
            // redraw waits otherwise.
            if (_textView.VisualLinesValid)
                InvalidateVisual();
        }

        private void OnBreakPointsChanged()
        {
            InvalidateVisual();
        }

        protected override Size MeasureOverride(Size availableSize)
        {
            // Fixed width of 18; a height of 0 lets the containing layout stretch the margin to
            // the editor height.
            return new Size(18, 0);
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            var renderSize = RenderSize;

            drawingContext.DrawRectangle(_backgroundBrush, null, new Rect(0, 0, renderSize.Width, renderSize.Height));
            // The separator is drawn at Width - 0.5 so the 1-pixel pen is centered on the last
            // pixel column instead of spreading over two.
            drawingContext.DrawLine(new Pen(SystemColors.ControlDarkBrush, 1), new Point(renderSize.Width - 0.5, 0), new Point(renderSize.Width - 0.5, renderSize.Height));

            var pixelSize = PixelSnapHelpers.GetPixelSize(this);

            foreach (var visualLine in _textView.VisualLines)
            {
                // Only the first document line of each visual line is checked, so a breakpoint on
                // a line folded inside a visual line draws no image.
                var lineNumber = visualLine.FirstDocumentLine.LineNumber;
                var bp = _debugger.GetBreakPoint(lineNumber);
                if (bp != null)
                {
                    // The text-middle Y in document space minus the vertical offset gives the
                    // margin coordinate, and subtracting 8 centers the 16-pixel image. Example:
                    // text middle 130 and offset 100 give pos 30, so the image top snaps near 22.
                    var pos = visualLine.GetTextLineVisualYPosition(visualLine.TextLines[0], VisualYPosition.TextMiddle) - _textView.VerticalOffset;
                    var rect = new Rect(0, PixelSnapHelpers.Round(pos - 8, pixelSize.Height), 16, 16);
                    drawingContext.DrawImage(_breakPointImage, rect);
                }
            }
        }

        protected override void OnMouseDown(MouseButtonEventArgs e)
        {
            base.OnMouseDown(e);

            // 0 means no line is under the pointer; document lines are 1-based.
            var lineNumber = GetLineFromMousePosition(e);
            if (lineNumber > 0)
            {
                var currentLineText = _textView.Document.GetText(_textView.Document.GetLineByNumber(lineNumber));
                // Blank or whitespace-only lines cannot take a breakpoint, and a click already
                // handled by the base class is ignored.
                if (!e.Handled && !string.IsNullOrWhiteSpace(currentLineText))
                {
                    // Toggles the breakpoint; the existence check also keeps AddBreakPoint from
                    // getting a line already in the Debugger's dictionary.
                    if (_debugger.GetBreakPoint(lineNumber) != null)
                    {
                        _debugger.RemoveBreakPoint(lineNumber);
                    }
                    else
                    {
                        _debugger.AddBreakPoint(new BreakPoint(lineNumber));
                    }
                }
            }

            // Left presses are marked handled so they do not bubble on to the containing text
            // area.
            if (e.ChangedButton == MouseButton.Left)
            {
                e.Handled = true;
            }
        }

        private int GetLineFromMousePosition(MouseEventArgs e)
        {
            var tv = _textView;
            if (tv == null)
                return 0;

            var posInTextView = e.GetPosition(tv);
            // The mouse Y is relative to the viewport; adding the scroll offset turns it into the
            // visual top that GetVisualLineFromVisualTop expects.
            posInTextView.Y += tv.ScrollOffset.Y;

            var vl = tv.GetVisualLineFromVisualTop(posInTextView.Y);
            if (vl == null)
                return 0;

            return vl.FirstDocumentLine.LineNumber;
        }

    }
}
