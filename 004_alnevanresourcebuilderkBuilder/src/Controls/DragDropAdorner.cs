/*
 * Renders, over the adorned element, a snapshot of it at 0.6 opacity, moved by LeftOffset and
 * TopOffset. Each offset setter calls InvalidateVisual, so OnRender draws the copy again at its
 * new place.
 */
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;

namespace alnevan.resourcebuilder.kBuilder.Controls;

/// <summary>
/// Draws a faded copy of the dragged element at LeftOffset/TopOffset while a drag is under way.
/// </summary>
public class DragDropAdorner : Adorner
{
    private readonly VisualBrush _brush;
    private readonly Size _size;
    private double _leftOffset;
    private double _topOffset;

    public DragDropAdorner(UIElement adornedElement)
        : base(adornedElement)
    {
        _brush = new VisualBrush(adornedElement) { Opacity = 0.6 };
        // Read once, so the copy keeps the size the element had when the adorner was created.
        _size = adornedElement.RenderSize;
        // Hit testing is off, so mouse and drop events reach the elements under the copy rather
        // than the adorner.
        IsHitTestVisible = false;
    }

    public double LeftOffset
    {
        get => _leftOffset;
        set
        {
            _leftOffset = value;
            InvalidateVisual();
        }
    }

    public double TopOffset
    {
        get => _topOffset;
        set
        {
            _topOffset = value;
            InvalidateVisual();
        }
    }

    protected override void OnRender(DrawingContext drawingContext)
    {
        drawingContext.DrawRectangle(_brush, null, new Rect(new Point(_leftOffset, _topOffset), _size));
    }
}
