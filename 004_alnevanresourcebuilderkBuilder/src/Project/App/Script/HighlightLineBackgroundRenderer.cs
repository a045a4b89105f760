/*
 * Base class for editor background renderers that paint whole-line bars on listed document lines.
 * Subclasses supply the colors and fill Lines. AvalonEdit calls Draw for the background layer, and
 * each listed line is drawn as a rounded bar across the full visible width.
 */
using ICSharpCode.AvalonEdit;
using ICSharpCode.AvalonEdit.Document;
using ICSharpCode.AvalonEdit.Rendering;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace alnevan.resourcebuilder.kBuilder.Project.App.Script
{
    public abstract class HighlightLineBackgroundRenderer : IBackgroundRenderer
    {
        /// <summary>
        /// 1-based document line numbers to paint.
        /// </summary>
        protected List<int> Lines { get; set; } = new List<int>();

        protected abstract Color HightlightBorderColor { get; } 
        protected abstract Color HightlightColor { get; }

        public KnownLayer Layer
        {
            get
            {
                return KnownLayer.Background;
            }
        }

        public void Draw(TextView textView, DrawingContext drawingContext)
        {

            // No lines means nothing to draw, and returning early also avoids forcing visual lines
            // to be built.
            if (Lines.Count == 0)
                return;

            // GetRectsForSegment below works on the visual lines, so they are brought up to date
            // first.
            textView.EnsureVisualLines();
            
            Pen borderPen = null;
            if(HightlightBorderColor != null)
            {
                var brush = new SolidColorBrush(HightlightBorderColor);
                brush.Freeze();
                borderPen = new Pen(brush, 1);
            }

            // Brushes are frozen so WPF does not track changes on these per-draw objects.
            var hightlightBrush = new SolidColorBrush(HightlightColor);
            hightlightBrush.Freeze();

            foreach (var line in Lines)
            {
                // Lines past the end of the document, such as after text was deleted, are skipped.
                if (textView.Document.LineCount >= line)
                {
                    var documentLine = textView.Document.GetLineByNumber(line);
                    var segment = new TextSegment
                    {
                        StartOffset = documentLine.Offset,
                        EndOffset = documentLine.EndOffset
                    };

                    foreach (var r in BackgroundGeometryBuilder.GetRectsForSegment(textView, segment))
                    {
                        // The width is stretched to the view width plus the horizontal scroll so
                        // the bar covers the line past its text. A wrapped line yields one rect
                        // per visual row.
                        double width = textView.ActualWidth + textView.HorizontalOffset;
                        drawingContext.DrawRoundedRectangle(hightlightBrush, borderPen,
                            new Rect(r.Location, new Size(width, r.Height)), 3, 3);
                    }
                }
            }
        }

    }
}
