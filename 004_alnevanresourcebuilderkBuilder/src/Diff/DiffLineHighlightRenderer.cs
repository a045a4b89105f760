using Caliburn.Micro;
using Gemini.Framework.Themes;
using ICSharpCode.AvalonEdit.Rendering;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;

namespace alnevan.resourcebuilder.kBuilder.Diff;

/// <summary>
/// Renderer that draws rows added by padding after source text
/// </summary>
public class DiffLineHighlightRenderer : IBackgroundRenderer, IDisposable
{
    private IThemeManager _themeManager;

    private Pen BorderlessPen;

    /// <summary>
    /// When is the current text rendering layer
    /// </summary>
    public KnownLayer Layer => KnownLayer.Background;

    private TextView _textView;

    /// <summary>
    /// Initializes a new <see cref="DiffLineHighlightRenderer"/> instance
    /// </summary>
    /// <param name="textView"></param>
    public DiffLineHighlightRenderer(TextView textView)
    {
        _textView = textView;
        _themeManager = IoC.Get<IThemeManager>();
        _themeManager.CurrentThemeChanged += _themeManager_CurrentThemeChanged;
        CreateBrushes();
    }

    private IEnumerable<DiffLineViewModel> _lines;

    /// <summary>
    /// Which lines to highlight
    /// </summary>
    public IEnumerable<DiffLineViewModel> Lines
    {
        get { return _lines;  }
        set 
        {
            _lines = value; 
            // Setting null clears the lines without a redraw, so the old border stays on screen
            // until the next redraw.
            if (value != null)
            {
                _textView.Redraw();
            }
        }
    }

    private void _themeManager_CurrentThemeChanged(object sender, EventArgs e)
    {
        CreateBrushes();
        _textView.Redraw();
    }

    /// <summary>
    /// Override for the <see cref="Draw(TextView, DrawingContext)"/> method
    /// </summary>
    /// <param name="textView"></param>
    /// <param name="drawingContext"></param>
    public void Draw(TextView textView, DrawingContext drawingContext)
    {
        if (Lines == null)
        {
            return;
        }
        bool gotTop = false;
        bool borderTop = false;
        bool borderBottom = false;
        VisualLine? line = null;
        double top = -1;
        double totalHeight = 0;
        // One pass over the lines collects the top of the first line that has a visual line, the
        // summed height of all of them, and whether the first and last lines have visual lines.
        // Lines that are scrolled out of view are null here and add no height.
        foreach (var drawingLine in Lines)
        {
            var lineNumber = drawingLine.VirtualLine;
            var visualLine = textView.GetVisualLine(lineNumber);
            // Only the first line in the block decides the top border. If it is off screen, the
            // block continues from above the view, so no top edge is drawn.
            if (!gotTop)
            {
                gotTop = true;
                if (visualLine != null)
                {
                    borderTop = true;
                }
            }
            if (visualLine != null)
            {
                // The segment from column 0 to 1000 is only used to get a rectangle; its Top and
                // Height come from the first rectangle, so the height counted is one row per
                // visual line.
                var firstRect = BackgroundGeometryBuilder.GetRectsFromVisualSegment(textView, visualLine, 0, 1000).First();
                if (top == -1)
                {
                    top = firstRect.Top;
                }
                totalHeight += firstRect.Height;
            }
            // This is overwritten on every pass, so after the loop it holds the last line's visual
            // line. That decides whether the bottom edge is visible.
            line = visualLine;
        }
        if (line != null)
        {
            borderBottom = true;
        }
        // The side edges are drawn even when no line was visible; top then stays -1 and the height
        // stays 0.
        drawingContext.DrawLine(BorderlessPen, new System.Windows.Point(0, top), new System.Windows.Point(0, top + totalHeight));
        drawingContext.DrawLine(BorderlessPen, new System.Windows.Point(textView.ActualWidth, top), new System.Windows.Point(textView.ActualWidth, top + totalHeight));
        if (borderTop)
        {
            drawingContext.DrawLine(BorderlessPen, new System.Windows.Point(0, top), new System.Windows.Point(textView.ActualWidth, top));
        }
        if (borderBottom)
        {
            drawingContext.DrawLine(BorderlessPen, new System.Windows.Point(0, top + totalHeight), new System.Windows.Point(textView.ActualWidth, top + totalHeight));
        }
    }

    private void CreateBrushes()
    {
        // Only the "Dark" and "Light" theme names set a pen. Any other name keeps the previous
        // pen, and on the first call that leaves it null, so nothing is frozen or drawn.
        if (_themeManager.CurrentTheme.Name == "Dark")
        {
            BorderlessPen = new System.Windows.Media.Pen(System.Windows.Media.Brushes.White, 1);
        }
        else if (_themeManager.CurrentTheme.Name == "Light")
        {
            BorderlessPen = new System.Windows.Media.Pen(System.Windows.Media.Brushes.Black, 1);
        }
        // Freezing makes the pen immutable, so WPF can render it without tracking changes.
        BorderlessPen?.Freeze();
    }

    public void Dispose()
    {
        // The theme manager comes from IoC and holds this handler, so without this the renderer
        // would stay subscribed after disposal.
        _themeManager.CurrentThemeChanged -= _themeManager_CurrentThemeChanged;
    }
}
