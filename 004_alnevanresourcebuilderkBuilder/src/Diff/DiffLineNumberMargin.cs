/*
 * Draws line numbers for a diff beside an AvalonEdit text view, where each document line maps by
 * position to an entry in a list of diff line view models. OnRender goes through the visual lines
 * currently on screen and looks up the entry for each one. It skips padded entries and draws the
 * entry's Line value right-aligned at the top of that line. CreateFormattedText builds each
 * number, taking any null typeface, size or brush from the element's TextBlock font and foreground
 * properties.
 */
using ICSharpCode.AvalonEdit.Editing;
using ICSharpCode.AvalonEdit.Rendering;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace alnevan.resourcebuilder.kBuilder.Diff;

/// <summary>
/// <see cref="LineNumberMargin"/> subclass that respects padding in diffs
/// </summary>
public sealed class DiffLineNumberMargin : LineNumberMargin
{
    private IReadOnlyList<DiffLineViewModel> _diffs;
    /// <summary>
    /// When null, CreateFormattedText falls back to the margin's own TextBlock.Foreground value.
    /// </summary>
    private Brush _foreground;

    /// <summary>
    /// Initializes a new <see cref="DiffLineNumberMargin"/> instance
    /// </summary>
    /// <param name="diffs"></param>
    /// <param name="foreground"></param>
    public DiffLineNumberMargin(IReadOnlyList<DiffLineViewModel> diffs, Brush foreground = null)
    {
        _diffs = diffs;
        Margin = new Thickness(0, 0, 1, 0);
        _foreground = foreground;
    }

    /// <summary>
    /// Override for .OnRender
    /// </summary>
    /// <param name="drawingContext"></param>
    protected override void OnRender(DrawingContext drawingContext)
    {
        var textView = this.TextView;
        var renderSize = this.RenderSize;
        if (_diffs == null)
        {
            return;
        }
        // VisualLines may only be read while the view reports them valid; otherwise nothing is
        // drawn this pass.
        if (textView != null && textView.VisualLinesValid)
        {
            foreach (var line in textView.VisualLines)
            {
                int lineNumber = line.FirstDocumentLine.LineNumber - 1;
                // Document lines past the end of the list get no number.
                if (lineNumber < _diffs.Count && _diffs.Count >= lineNumber)
                {
                    var diff = _diffs[lineNumber];
                    // Padded rows only keep the two sides aligned, so the margin stays blank
                    // beside them.
                    if (diff is DiffPartLineViewModel partLine && partLine.IsPaddedLine)
                    {
                        continue;
                    }
                    var diffLineNumber = diff.Line;
                    var text = CreateFormattedText(this, diffLineNumber.ToString(System.Globalization.CultureInfo.CurrentCulture), typeface, emSize, _foreground);
                    double y = line.GetTextLineVisualYPosition(line.TextLines[0], VisualYPosition.TextTop);
                    // Subtracting the text width right-aligns the number: in a 30-wide margin,
                    // text 14 wide starts at x = 16. Subtracting VerticalOffset turns the line's
                    // document-space y into a position within the scrolled view.
                    drawingContext.DrawText(text, new Point(renderSize.Width - text.Width, y - textView.VerticalOffset));
                }
            }
        }
    }   

    /// <summary>
    /// Creates a formatted text instance that can be used to render line numbers.
    /// </summary>
    public static FormattedText CreateFormattedText(FrameworkElement element, string text, Typeface typeface, double? emSize, Brush? foreground)
    {
        if (element == null)
            throw new ArgumentNullException("element");
        if (text == null)
            throw new ArgumentNullException("text");

        // typeface can be null
        if (typeface == null)
        {
            typeface = new Typeface(
                (FontFamily)element.GetValue(TextBlock.FontFamilyProperty),
                (FontStyle)element.GetValue(TextBlock.FontStyleProperty),
                (FontWeight)element.GetValue(TextBlock.FontWeightProperty),
                (FontStretch)element.GetValue(TextBlock.FontStretchProperty)
            );
        }

        // emSize can be null
        if (emSize == null)
        {
            emSize = (double)element.GetValue(TextBlock.FontSizeProperty);
        }

        // foreground allows null
        if (foreground == null)
        {
            foreground = (Brush)element.GetValue(TextBlock.ForegroundProperty);
        }

        // The current culture formats the text, and the element's formatting mode keeps it
        // consistent with the surrounding text rendering.
        return new FormattedText(text, System.Globalization.CultureInfo.CurrentCulture, System.Windows.FlowDirection.LeftToRight, typeface, emSize.Value, foreground, null, TextOptions.GetTextFormattingMode(element));
    }
}
