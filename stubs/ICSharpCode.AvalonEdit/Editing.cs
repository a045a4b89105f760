// Stand-in for ICSharpCode.AvalonEdit's editor (TextEditor, TextArea, Caret, Selection, margins):
// only the members kBuilder calls. The editor hosts a plain TextBox that edits the document's text;
// the caret and selection follow that box. Highlighting, folding marks and margins are not drawn.
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using ICSharpCode.AvalonEdit.Document;
using ICSharpCode.AvalonEdit.Editing;
using ICSharpCode.AvalonEdit.Highlighting;
using ICSharpCode.AvalonEdit.Rendering;

namespace ICSharpCode.AvalonEdit
{
    public class TextEditorOptions
    {
        public bool ConvertTabsToSpaces { get; set; }

        public int IndentationSize { get; set; } = 4;

        public bool EnableHyperlinks { get; set; } = true;

        public bool EnableEmailHyperlinks { get; set; } = true;

        public bool ShowSpaces { get; set; }

        public bool ShowTabs { get; set; }

        public bool HighlightCurrentLine { get; set; }

        public bool AllowScrollBelowDocument { get; set; }
    }

    public struct TextViewPosition
    {
        public TextViewPosition(int line, int column)
        {
            Line = line;
            Column = column;
        }

        public int Line { get; set; }

        public int Column { get; set; }

        public TextLocation Location => new TextLocation(Line, Column);
    }

    public class TextEditor : Control
    {
        /// <summary>
        /// AvalonEdit's TextEditor has no TextProperty: its Text reads and writes Document.Text
        /// directly, so it cannot be a binding target as it is in this stub.
        /// </summary>
        public static readonly DependencyProperty TextProperty = DependencyProperty.Register(
            nameof(Text), typeof(string), typeof(TextEditor), new FrameworkPropertyMetadata(string.Empty, (d, e) => ((TextEditor)d).OnTextPropertyChanged((string)e.NewValue)));

        private readonly TextBox _box = new TextBox { AcceptsReturn = true, AcceptsTab = true };

        public TextEditor()
        {
            TextArea = new TextArea(this, _box);
            _box.TextChanged += (s, e) =>
            {
                if (Document.Text != _box.Text)
                {
                    Document.Text = _box.Text;
                }
                SetCurrentValue(TextProperty, _box.Text);
                TextChanged?.Invoke(this, EventArgs.Empty);
            };
            Template = null;
            AddVisualChild(_box);
            AddLogicalChild(_box);
            // The mouse resting for the system hover time over the editor raises MouseHover.
            _hoverTimer = new System.Windows.Threading.DispatcherTimer { Interval = SystemParameters.MouseHoverTime };
            _hoverTimer.Tick += (s, e) =>
            {
                _hoverTimer.Stop();
                MouseHover?.Invoke(this, new MouseEventArgs(Mouse.PrimaryDevice, Environment.TickCount));
            };
            _box.MouseMove += (s, e) =>
            {
                // Any mouse move restarts the wait here, whereas AvalonEdit lets the mouse drift
                // within the system hover width and height before it starts again.
                _hoverTimer.Stop();
                _hoverTimer.Start();
            };
            _box.MouseLeave += (s, e) => _hoverTimer.Stop();
        }

        private readonly System.Windows.Threading.DispatcherTimer _hoverTimer;

        public event EventHandler TextChanged;

        public event MouseEventHandler MouseHover;

        public TextArea TextArea { get; }

        public Brush LineNumbersForeground { get; set; } = Brushes.Gray;

        public void ScrollToVerticalOffset(double offset)
        {
            _box.ScrollToVerticalOffset(offset);
        }

        public void ScrollToHorizontalOffset(double offset)
        {
            _box.ScrollToHorizontalOffset(offset);
        }

        public TextDocument Document
        {
            get => TextArea.Document;
            set => TextArea.Document = value;
        }

        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        /// <summary>
        /// The options are held but never applied to the box, so setting them changes nothing here,
        /// unlike AvalonEdit.
        /// </summary>
        public TextEditorOptions Options { get; set; } = new TextEditorOptions();

        public IHighlightingDefinition SyntaxHighlighting { get; set; }

        public bool ShowLineNumbers { get; set; }

        public bool IsReadOnly
        {
            get => _box.IsReadOnly;
            set => _box.IsReadOnly = value;
        }

        public bool WordWrap
        {
            get => _box.TextWrapping == TextWrapping.Wrap;
            set => _box.TextWrapping = value ? TextWrapping.Wrap : TextWrapping.NoWrap;
        }

        public int CaretOffset
        {
            get => _box.CaretIndex;
            set => _box.CaretIndex = value;
        }

        public int SelectionStart
        {
            get => _box.SelectionStart;
            set => _box.SelectionStart = value;
        }

        public int SelectionLength
        {
            get => _box.SelectionLength;
            set => _box.SelectionLength = value;
        }

        public string SelectedText
        {
            get => _box.SelectedText;
            set => _box.SelectedText = value;
        }

        public void Select(int start, int length)
        {
            _box.Select(start, length);
        }

        public void ScrollTo(int line, int column)
        {
            // The column is ignored in this stub; AvalonEdit also scrolls horizontally to it.
            _box.ScrollToLine(Math.Max(0, line - 1));
        }

        public void ScrollToLine(int line)
        {
            ScrollTo(line, 1);
        }

        public TextViewPosition? GetPositionFromPoint(Point point)
        {
            // With snapping on, a point below the text still gives the nearest character;
            // AvalonEdit gives null where no line lies under the point.
            var index = _box.GetCharacterIndexFromPoint(point, true);
            if (index < 0)
            {
                return null;
            }
            var location = Document.GetLocation(index);
            return new TextViewPosition(location.Line, location.Column);
        }

        public void Clear()
        {
            Text = string.Empty;
        }

        public void AppendText(string text)
        {
            Text += text;
        }

        public void Copy()
        {
            _box.Copy();
        }

        public void Paste()
        {
            _box.Paste();
        }

        protected override int VisualChildrenCount => 1;

        protected override Visual GetVisualChild(int index)
        {
            return _box;
        }

        protected override Size MeasureOverride(Size constraint)
        {
            _box.Measure(constraint);
            return _box.DesiredSize;
        }

        protected override Size ArrangeOverride(Size arrangeBounds)
        {
            _box.Arrange(new Rect(arrangeBounds));
            return arrangeBounds;
        }

        internal void OnDocumentTextChanged()
        {
            if (_box.Text != Document.Text)
            {
                _box.Text = Document.Text;
            }
        }

        private void OnTextPropertyChanged(string text)
        {
            if (Document.Text != (text ?? string.Empty))
            {
                Document.Text = text;
            }
        }
    }
}

namespace ICSharpCode.AvalonEdit.Editing
{


    public class TextArea : Control
    {
        private readonly TextEditor _owner;
        private readonly TextBox _box;
        private TextDocument _document;

        internal TextArea(TextEditor owner, TextBox box)
        {
            _owner = owner;
            _box = box;
            Caret = new Caret(box, this);
            Selection = new Selection(box);
            TextView = new TextView();
            Document = new TextDocument();
            box.PreviewTextInput += (s, e) => TextEntering?.Invoke(this, e);
            box.TextInput += (s, e) => TextEntered?.Invoke(this, e);
            box.KeyUp += (s, e) =>
            {
                if (e.Key != Key.Back && e.Key != Key.Delete)
                {
                    return;
                }
                // Back and Delete raise TextEntered with empty text in this stub; AvalonEdit
                // raises it only for text that is typed.
                TextEntered?.Invoke(this, new TextCompositionEventArgs(e.Device, new TextComposition(InputManager.Current, box, string.Empty)));
            };
        }

        public event TextCompositionEventHandler TextEntering;

        public event TextCompositionEventHandler TextEntered;

        public TextDocument Document
        {
            get => _document;
            set
            {
                if (_document != null)
                {
                    _document.TextChanged -= OnDocumentTextChanged;
                }
                // Null becomes a new empty document here, whereas AvalonEdit allows a text area
                // with no document.
                _document = value ?? new TextDocument();
                _document.TextChanged += OnDocumentTextChanged;
                TextView.Document = _document;
                _owner.OnDocumentTextChanged();
            }
        }

        public TextView TextView { get; }

        public Caret Caret { get; }

        public Selection Selection { get; }

        public ObservableCollection<UIElement> LeftMargins { get; } = new ObservableCollection<UIElement>();

        private void OnDocumentTextChanged(object sender, EventArgs e)
        {
            _owner.OnDocumentTextChanged();
        }
    }

    public class Caret
    {
        private readonly TextBox _box;
        private readonly TextArea _textArea;

        internal Caret(TextBox box, TextArea textArea)
        {
            _box = box;
            _textArea = textArea;
        }

        public int Offset
        {
            get => _box.CaretIndex;
            set => _box.CaretIndex = Math.Max(0, Math.Min(value, _box.Text.Length));
        }

        public TextLocation Location => _textArea.Document.GetLocation(Offset);

        public int Line => Location.Line;

        public int Column => Location.Column;

        public TextViewPosition Position
        {
            get => new TextViewPosition(Line, Column);
            set => Offset = _textArea.Document.GetOffset(value.Line, value.Column);
        }
    }

    public class Selection
    {
        private readonly TextBox _box;

        internal Selection(TextBox box)
        {
            _box = box;
        }

        public bool IsEmpty => _box.SelectionLength == 0;

        public int Length => _box.SelectionLength;

        public string GetText()
        {
            return _box.SelectedText;
        }
    }

    public abstract class AbstractMargin : FrameworkElement
    {
        public TextView TextView { get; set; }

        public TextDocument Document => TextView?.Document;
    }

    public class LineNumberMargin : AbstractMargin
    {
        protected Typeface typeface;

        protected double emSize = 12;
    }

    public static class DottedLineMargin
    {
        public static UIElement Create()
        {
            // No dash pattern is set, so this line is solid, whereas AvalonEdit's is dotted.
            return new System.Windows.Shapes.Line { X1 = 0, Y1 = 0, X2 = 0, Y2 = 1, Stretch = Stretch.Fill, StrokeThickness = 1, Stroke = Brushes.Gray };
        }
    }
}
