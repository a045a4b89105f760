/*
 * Paints full-width coloured bands behind the lines of a diff shown in an AvalonEdit text view. On
 * each redraw, Draw takes the first document line of every visible line and looks for an entry in
 * Lines with the same VirtualLine. It then picks a brush from that entry's diff type, its change
 * side and whether it is padding. The three brushes are built from the current theme in the
 * constructor and rebuilt whenever the theme changes, followed by a redraw of the view given to
 * the constructor. Lines must be assigned by the owner; while it is null nothing is painted, and
 * Dispose detaches the theme handler.
 */
using ICSharpCode.AvalonEdit.Rendering;

using Gemini.Framework.Themes;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using Caliburn.Micro;

namespace alnevan.resourcebuilder.kBuilder.Diff
{
    public class DiffLineBackgroundRenderer : IBackgroundRenderer, IDisposable
    {
        public KnownLayer Layer => KnownLayer.Background;
        public IReadOnlyList<DiffLineViewModel> Lines { get; set; }

        private static readonly Pen BorderlessPen;

        private Brush AddedBackground;
        private Brush DeletedBackground;
        private Brush BlankBackground;
        private IThemeManager _themeManager;
        private TextView _textView;

        /// <summary>
        /// Builds one frozen, transparent, zero-width pen, shared by every instance.
        /// </summary>
        static DiffLineBackgroundRenderer()
        {
            var noBorderBrush = new SolidColorBrush(Colors.Transparent);
            noBorderBrush.Freeze();

            BorderlessPen = new Pen(noBorderBrush, 0);
            BorderlessPen.Freeze();
        }

        public DiffLineBackgroundRenderer(TextView textView)
        {
            _textView = textView;
            // Resolved from the Caliburn container, so IThemeManager must be registered before a
            // renderer is created.
            _themeManager = IoC.Get<IThemeManager>();
            // The theme manager holds a reference to this renderer until Dispose removes the
            // handler.
            _themeManager.CurrentThemeChanged += _themeManager_CurrentThemeChanged;
            CreateBrushes();
        }

        private void _themeManager_CurrentThemeChanged(object sender, EventArgs e)
        {
            CreateBrushes();
            // Swapping brushes alone does not repaint, so Redraw makes the view call Draw again
            // with the new colours.
            _textView.Redraw();
        }

        public void Draw(TextView textView, DrawingContext drawingContext)
        {
            if (Lines == null)
                return;

            foreach (var vline in textView.VisualLines)
            {
                // Only the first document line of a visual line is matched, so a visual line
                // spanning several document lines takes its colour from the first.
                var linenum = vline.FirstDocumentLine.LineNumber;

                // Lines with no matching entry, or whose entry is not a DiffPartLineViewModel,
                // keep the editor's normal background.
                if (Lines.FirstOrDefault(l => l.VirtualLine == linenum) is DiffPartLineViewModel line)
                {
                    Brush background = null;
                    // Any other diff type leaves the brush null, and DrawRectangle with no brush
                    // and no pen paints nothing.
                    switch (line.Part.Type)
                    {
                        case DiffType.Add:
                            background = AddedBackground;
                            break;
                        case DiffType.Remove:
                            background = DeletedBackground;
                            break;
                        case DiffType.Change:
                            // Inside a changed part, the left side is shown as deleted and the
                            // other side as added.
                            if (line.ChangeDirection == DiffPartLineViewModel.ChangeDirectionType.Left)
                                background = DeletedBackground;
                            else
                                background = AddedBackground;
                            break;
                    }

                    // Padding wins over the diff type, so a padded line is always blank-coloured.
                    if (line.IsPaddedLine)
                        background = BlankBackground;

                    // Columns 0 to 1000 yield one rectangle per screen row of the visual line, so
                    // wrapped rows are all covered.
                    var rects = BackgroundGeometryBuilder.GetRectsFromVisualSegment(
                        textView, vline, 0, 1000);
                    foreach (var r in rects)
                    {
                        // Rounds to the nearest whole unit with halves going up: 15.5 becomes 16
                        // and 15.2 becomes 15.
                        var roundedHeight = Math.Round(r.Height, 0, MidpointRounding.ToPositiveInfinity);
                        // The band runs from x = 0 across the view's full width, not only under
                        // the text.
                        drawingContext.DrawRectangle(background, null, new Rect(0, r.Top, textView.ActualWidth, roundedHeight));
                    }
                }
            }
        }

        private void CreateBrushes()
        {
            // The theme named "Dark" gets dark colours; every other theme uses the light colours.
            if (_themeManager.CurrentTheme.Name == "Dark")
            {
                AddedBackground = new SolidColorBrush(Color.FromRgb(21, 53, 44));
                DeletedBackground = new SolidColorBrush(Color.FromRgb(45, 000, 000));
                BlankBackground = new SolidColorBrush(Color.FromRgb(46, 46, 46));
            }
            else
            {
                AddedBackground = new SolidColorBrush(Color.FromRgb(215, 227, 188));
                DeletedBackground = new SolidColorBrush(Color.FromRgb(255, 153, 153));
                BlankBackground = new SolidColorBrush(Color.FromRgb(194, 195, 201));
            }

            // Frozen brushes are immutable and need no change tracking while rendering.
            AddedBackground.Freeze();
            DeletedBackground.Freeze();
            BlankBackground.Freeze();
        }

        public void Dispose()
        {
            _themeManager.CurrentThemeChanged -= _themeManager_CurrentThemeChanged;
        }
    }
}
