/*
 * Shows source and target text in two AvalonEdit editors, with diff-aware line-number margins,
 * diff line backgrounds, highlight renderers and synchronized scrolling. On the first Loaded event
 * the margins and text are set up once. Unloaded disposes and removes every background renderer,
 * so each later Loaded only re-adds the renderers. Highlighted lines are carried over across these
 * reloads by copying them from the previous highlighter instance.
 */
using System;
using ICSharpCode.AvalonEdit.Editing;
using ICSharpCode.AvalonEdit.Rendering;
using alnevan.resourcebuilder.kBuilder.Diff;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;

namespace alnevan.resourcebuilder.kBuilder.Shell.ApplicationRepository
{
    /// <summary>
    /// Interaction logic for CompareView.xaml
    /// </summary>
    public partial class CompareView
    {   
        /// <summary>
        /// Set while one editor's scroll handler is moving the other editor, so the two handlers do
        /// not keep driving each other.
        /// </summary>
        private bool _isChangingScroll;
        /// <summary>
        /// Separates the one-time setup on first load from renderer re-creation when the view is
        /// loaded again.
        /// </summary>
        private bool _isLoaded;

        public CompareViewModel ViewModel => (CompareViewModel)DataContext;

        public DiffLineHighlightRenderer SourceHighlighter { get; private set; }

        public DiffLineHighlightRenderer TargetHighlighter { get; private set; }

        public CompareView()
        {
            InitializeComponent();
            Loaded += CompareView_Loaded;
            Unloaded += CompareView_Unloaded;
        }

        private void CompareView_Unloaded(object sender, RoutedEventArgs e)
        {
            // Every renderer in the collection that implements IDisposable is disposed, including
            // ones not added by this view, before the collection is emptied.
            foreach (var renderer in EditorSource.TextArea.TextView.BackgroundRenderers)
            {
                (renderer as IDisposable)?.Dispose();
            }

            EditorSource.TextArea.TextView.BackgroundRenderers.Clear();

            foreach (var renderer in EditorTarget.TextArea.TextView.BackgroundRenderers)
            {
                (renderer as IDisposable)?.Dispose();
            }

            EditorTarget.TextArea.TextView.BackgroundRenderers.Clear();
        }

        private void CompareView_Loaded(object sender, RoutedEventArgs e)
        {
            // Margins and text survive unloading, so on a repeat load only the renderers cleared
            // in Unloaded are rebuilt.
            if (_isLoaded)
            {
                AddRenderers();
                return;
            }

            // Add line numbers
            var leftMargin = new DiffLineNumberMargin(ViewModel.LeftDiffs, EditorSource.LineNumbersForeground);
            EditorSource.TextArea.LeftMargins.Add(leftMargin);
            var leftLineMargin = (Line)DottedLineMargin.Create();
            leftLineMargin.SetValue(Line.StrokeProperty, EditorSource.LineNumbersForeground);
            EditorSource.TextArea.LeftMargins.Add(leftLineMargin);

            var rightMargin = new DiffLineNumberMargin(ViewModel.RightDiffs, EditorTarget.LineNumbersForeground);
            EditorTarget.TextArea.LeftMargins.Add(rightMargin);
            var rightLineMargin = (Line)DottedLineMargin.Create();
            rightLineMargin.SetValue(Line.StrokeProperty, EditorSource.LineNumbersForeground);
            EditorTarget.TextArea.LeftMargins.Add(rightLineMargin);

            EditorSource.Text = ViewModel.SourceContent;
            EditorTarget.Text = ViewModel.TargetContent;

            AddRenderers();

            if (ViewModel.CanMoveNextDiff)
            {
                // Queued on the dispatcher so the first diff is selected only after this handler
                // and the editor setup have finished.
                Dispatcher.BeginInvoke(new Action(ViewModel.MoveNextDiff));
            }

            // Set last, so an exception earlier in setup leaves the view to retry the full setup
            // on its next load.
            _isLoaded = true;
        }

        private void AddRenderers()
        {
            // Add line background renderers for diff
            EditorSource.TextArea.TextView.BackgroundRenderers.Add(new DiffLineBackgroundRenderer(EditorSource.TextArea.TextView) { Lines = ViewModel.LeftDiffs });
            EditorTarget.TextArea.TextView.BackgroundRenderers.Add(new DiffLineBackgroundRenderer(EditorTarget.TextArea.TextView) { Lines = ViewModel.RightDiffs });

            // Null on the first load; on later loads the old highlighter's Lines are reused so the
            // current highlight is not lost.
            var sourceLines = SourceHighlighter?.Lines;
            SourceHighlighter = new DiffLineHighlightRenderer(EditorSource.TextArea.TextView) { Lines = sourceLines };
            EditorSource.TextArea.TextView.BackgroundRenderers.Add(SourceHighlighter);

            var targetLines = TargetHighlighter?.Lines;
            TargetHighlighter = new DiffLineHighlightRenderer(EditorTarget.TextArea.TextView) { Lines = targetLines };
            EditorTarget.TextArea.TextView.BackgroundRenderers.Add(TargetHighlighter);
        }

        private void EditorSource_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            if (_isChangingScroll)
                return;

            // Any ScrollChanged raised on the other editor while the flag is set returns at once
            // instead of scrolling this editor back.
            _isChangingScroll = true;
            EditorTarget.ScrollToVerticalOffset(e.VerticalOffset);
            EditorTarget.ScrollToHorizontalOffset(e.HorizontalOffset);
            _isChangingScroll = false;
        }

        private void EditorTarget_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            if (_isChangingScroll)
                return;

            // Mirrors the source handler in the opposite direction and shares the same flag.
            _isChangingScroll = true;
            EditorSource.ScrollToVerticalOffset(e.VerticalOffset);
            EditorSource.ScrollToHorizontalOffset(e.HorizontalOffset);
            _isChangingScroll = false;
        }
    }
}
