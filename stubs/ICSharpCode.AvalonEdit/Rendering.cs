// Stand-in for ICSharpCode.AvalonEdit's rendering (ICSharpCode.AvalonEdit.Rendering): only the
// members kBuilder calls. The text view keeps its renderers, transformers and the document; no
// visual lines are built (nothing is drawn), so renderers and margins find none to paint.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.TextFormatting;
using ICSharpCode.AvalonEdit.Document;

namespace ICSharpCode.AvalonEdit.Rendering
{
    public enum KnownLayer
    {
        Background,
        Selection,
        Text,
        Caret
    }

    public enum VisualYPosition
    {
        LineTop,
        TextTop,
        TextBottom,
        LineBottom,
        TextMiddle,
        Baseline
    }

    public interface IBackgroundRenderer
    {
        KnownLayer Layer { get; }

        void Draw(TextView textView, DrawingContext drawingContext);
    }

    public interface IVisualLineTransformer
    {
    }

    public class VisualLine
    {
        public DocumentLine FirstDocumentLine { get; internal set; }

        public ReadOnlyCollection<TextLine> TextLines { get; } = new ReadOnlyCollection<TextLine>(new List<TextLine>());

        /// <summary>
        /// Gives 0 for any line and mode here, rather than the text line's position in the view.
        /// </summary>
        public double GetTextLineVisualYPosition(TextLine textLine, VisualYPosition yPositionMode)
        {
            return 0;
        }
    }

    public class VisualLineElement
    {
        public VisualLineElementTextRunProperties TextRunProperties { get; } = new VisualLineElementTextRunProperties();
    }

    public class VisualLineElementTextRunProperties
    {
        public Brush ForegroundBrush { get; private set; }

        public Brush BackgroundBrush { get; private set; }

        public void SetForegroundBrush(Brush brush)
        {
            ForegroundBrush = brush;
        }

        public void SetBackgroundBrush(Brush brush)
        {
            BackgroundBrush = brush;
        }
    }

    public abstract class DocumentColorizingTransformer : IVisualLineTransformer
    {
        protected abstract void ColorizeLine(DocumentLine line);

        /// <summary>
        /// Ignores the offsets and hands the action one new element, so brushes set on it color
        /// nothing; AvalonEdit applies it to the elements in that range of the current line.
        /// </summary>
        protected void ChangeLinePart(int startOffset, int endOffset, Action<VisualLineElement> action)
        {
            action(new VisualLineElement());
        }
    }

    public class TextView : FrameworkElement
    {
        private TextDocument _document;

        public event EventHandler ScrollOffsetChanged;

        public event EventHandler VisualLinesChanged;

        public TextDocument Document
        {
            get => _document;
            set
            {
                _document = value;
                Redraw();
            }
        }

        public IList<IBackgroundRenderer> BackgroundRenderers { get; } = new ObservableCollection<IBackgroundRenderer>();

        public IList<IVisualLineTransformer> LineTransformers { get; } = new ObservableCollection<IVisualLineTransformer>();

        public ReadOnlyCollection<VisualLine> VisualLines { get; } = new ReadOnlyCollection<VisualLine>(new List<VisualLine>());

        public bool VisualLinesValid => true;

        public double VerticalOffset { get; private set; }

        public double HorizontalOffset { get; private set; }

        /// <summary>
        /// Fixed at 16 here; AvalonEdit derives it from the font.
        /// </summary>
        public double DefaultLineHeight => 16;

        public Vector ScrollOffset => new Vector(HorizontalOffset, VerticalOffset);

        public void InvalidateLayer(KnownLayer layer)
        {
            InvalidateVisual();
        }

        public void Redraw()
        {
            InvalidateVisual();
            VisualLinesChanged?.Invoke(this, EventArgs.Empty);
        }

        public void EnsureVisualLines()
        {
            InvalidateVisual();
        }

        public VisualLine GetVisualLineFromVisualTop(double visualTop)
        {
            return null;
        }

        public VisualLine GetVisualLine(int documentLineNumber)
        {
            return VisualLines.FirstOrDefault(l => l.FirstDocumentLine?.LineNumber == documentLineNumber);
        }

        internal void SetScrollOffset(double horizontal, double vertical)
        {
            HorizontalOffset = horizontal;
            VerticalOffset = vertical;
            ScrollOffsetChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    public static class BackgroundGeometryBuilder
    {
        public static IEnumerable<Rect> GetRectsFromVisualSegment(TextView textView, VisualLine line, int startVc, int endVc)
        {
            yield break;
        }

        /// <summary>
        /// Yields no rectangles here, so anything drawn from them, such as a segment background,
        /// stays empty.
        /// </summary>
        public static IEnumerable<Rect> GetRectsForSegment(TextView textView, ISegment segment, bool extendToFullWidthAtLineEnd = false)
        {
            yield break;
        }
    }
}

namespace ICSharpCode.AvalonEdit.Utils
{
    public static class PixelSnapHelpers
    {
        public static Size GetPixelSize(Visual visual)
        {
            var dpi = VisualTreeHelper.GetDpi(visual);
            return new Size(1 / dpi.DpiScaleX, 1 / dpi.DpiScaleY);
        }

        public static double Round(double value, double pixelSize)
        {
            return pixelSize * Math.Round(value / pixelSize, MidpointRounding.AwayFromZero);
        }
    }
}
