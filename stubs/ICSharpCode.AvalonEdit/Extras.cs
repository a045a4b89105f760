// Stand-in for ICSharpCode.AvalonEdit's highlighting, folding and code completion: only the members
// kBuilder calls. Highlighting definitions are loaded by name and kept; foldings are computed from
// the XML's element spans; completion windows list their data in a plain popup window.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Xml;
using ICSharpCode.AvalonEdit.Document;
using ICSharpCode.AvalonEdit.Editing;

namespace ICSharpCode.AvalonEdit.Highlighting
{
    public interface IHighlightingDefinition
    {
        string Name { get; }
    }

    public interface IHighlighter
    {
        TextDocument Document { get; }
    }

    public partial class HighlightingManager
    {
        private readonly Dictionary<string, IHighlightingDefinition> _definitions = new Dictionary<string, IHighlightingDefinition>();

        public static HighlightingManager Instance { get; } = new HighlightingManager();

        public IHighlightingDefinition GetDefinition(string name)
        {
            return name != null && _definitions.TryGetValue(name, out var definition) ? definition : null;
        }

        /// <summary>
        /// The extensions are ignored here, while AvalonEdit also registers the definition under
        /// each given extension.
        /// </summary>
        public void RegisterHighlighting(string name, string[] extensions, IHighlightingDefinition highlighting)
        {
            _definitions[name] = highlighting;
        }
    }
}

namespace ICSharpCode.AvalonEdit.Highlighting.Xshd
{
    public static class HighlightingLoader
    {
        /// <summary>
        /// Only the root element's name attribute is read here and the resolver goes unused;
        /// AvalonEdit parses the whole XSHD into colors and rules.
        /// </summary>
        public static IHighlightingDefinition Load(XmlReader reader, IHighlightingDefinitionReferenceResolver resolver)
        {
            reader.MoveToContent();
            return new NamedDefinition(reader.GetAttribute("name"));
        }

        private sealed class NamedDefinition : IHighlightingDefinition
        {
            public NamedDefinition(string name)
            {
                Name = name;
            }

            public string Name { get; }
        }
    }

    public interface IHighlightingDefinitionReferenceResolver
    {
    }
}

namespace ICSharpCode.AvalonEdit.Highlighting
{
    public partial class HighlightingManager : Xshd.IHighlightingDefinitionReferenceResolver
    {
    }
}

namespace ICSharpCode.AvalonEdit.Folding
{
    public class NewFolding
    {
        public NewFolding(int start, int end)
        {
            StartOffset = start;
            EndOffset = end;
        }

        public int StartOffset { get; set; }

        public int EndOffset { get; set; }

        public string Name { get; set; }
    }

    public class FoldingSection
    {
        public int StartOffset { get; internal set; }

        public int EndOffset { get; internal set; }

        public int Length => EndOffset - StartOffset;

        public string Title { get; set; }

        public bool IsFolded { get; set; }
    }

    public class FoldingManager
    {
        private readonly List<FoldingSection> _foldings = new List<FoldingSection>();

        private FoldingManager(TextDocument document)
        {
            Document = document;
        }

        public TextDocument Document { get; }

        public IEnumerable<FoldingSection> AllFoldings => _foldings;

        /// <summary>
        /// No folding margin or element generator is added to the text area here, unlike
        /// AvalonEdit, so foldings are kept but never drawn or collapsed.
        /// </summary>
        public static FoldingManager Install(TextArea textArea)
        {
            return new FoldingManager(textArea.Document);
        }

        public static void Uninstall(FoldingManager manager)
        {
            manager._foldings.Clear();
        }

        public IList<FoldingSection> GetFoldingsAt(int startOffset)
        {
            return _foldings.Where(f => f.StartOffset == startOffset).ToList();
        }

        /// <summary>
        /// firstErrorOffset is ignored here, whereas AvalonEdit keeps existing foldings that start
        /// after it; fold state carries over only to a new folding with the same start offset.
        /// </summary>
        public void UpdateFoldings(IEnumerable<NewFolding> newFoldings, int firstErrorOffset)
        {
            var folded = new HashSet<int>(_foldings.Where(f => f.IsFolded).Select(f => f.StartOffset));
            _foldings.Clear();
            _foldings.AddRange(newFoldings.Select(f => new FoldingSection { StartOffset = f.StartOffset, EndOffset = f.EndOffset, Title = f.Name, IsFolded = folded.Contains(f.StartOffset) }));
        }
    }

    public class XmlFoldingStrategy
    {
        public bool ShowAttributesWhenFolded { get; set; }

        public void UpdateFoldings(FoldingManager manager, TextDocument document)
        {
            manager.UpdateFoldings(CreateNewFoldings(document, out var firstErrorOffset), firstErrorOffset);
        }

        /// <summary>
        /// Scans raw text for angle brackets rather than reading XML as AvalonEdit does: comments
        /// are never folded, a '&gt;' inside an attribute value ends the tag early, and the error
        /// offset is set only for a '&lt;' with no later '&gt;'.
        /// </summary>
        public IEnumerable<NewFolding> CreateNewFoldings(TextDocument document, out int firstErrorOffset)
        {
            var foldings = new List<NewFolding>();
            var open = new Stack<(int Offset, string Name)>();
            firstErrorOffset = -1;
            var text = document.Text;
            for (var i = text.IndexOf('<'); i >= 0; i = text.IndexOf('<', i + 1))
            {
                var end = text.IndexOf('>', i);
                if (end < 0)
                {
                    firstErrorOffset = i;
                    break;
                }
                var tag = text.Substring(i + 1, end - i - 1);
                if (tag.StartsWith("?") || tag.StartsWith("!") || tag.EndsWith("/"))
                {
                    continue;
                }
                var name = tag.TrimStart('/').Split(' ', '\t', '\r', '\n')[0];
                if (!tag.StartsWith("/"))
                {
                    open.Push((i, ShowAttributesWhenFolded ? "<" + tag + ">" : "<" + name + ">"));
                }
                else if (open.Count > 0)
                {
                    var start = open.Pop();
                    if (document.GetLineByOffset(start.Offset).LineNumber != document.GetLineByOffset(end).LineNumber)
                    {
                        foldings.Add(new NewFolding(start.Offset, end + 1) { Name = start.Name });
                    }
                }
            }
            foldings.Sort((a, b) => a.StartOffset.CompareTo(b.StartOffset));
            return foldings;
        }
    }
}

namespace ICSharpCode.AvalonEdit.CodeCompletion
{
    public interface ICompletionData
    {
        ImageSource Image { get; }

        string Text { get; }

        object Content { get; }

        object Description { get; }

        double Priority { get; }

        void Complete(TextArea textArea, ISegment completionSegment, EventArgs insertionRequestEventArgs);
    }

    public interface IOverloadProvider : INotifyPropertyChanged
    {
        int SelectedIndex { get; set; }

        int Count { get; }

        string CurrentIndexText { get; }

        object CurrentHeader { get; }

        object CurrentContent { get; }
    }

    public class CompletionList
    {
        public IList<ICompletionData> CompletionData { get; } = new List<ICompletionData>();

        public event EventHandler InsertionRequested;

        public void RequestInsertion(EventArgs e)
        {
            InsertionRequested?.Invoke(this, e);
        }
    }

    public class CompletionWindowBase : Window
    {
        protected CompletionWindowBase(TextArea textArea)
        {
            TextArea = textArea;
            StartOffset = EndOffset = textArea.Caret.Offset;
            WindowStyle = WindowStyle.None;
            SizeToContent = SizeToContent.WidthAndHeight;
            ShowActivated = false;
        }

        public TextArea TextArea { get; }

        public int StartOffset { get; set; }

        public int EndOffset { get; set; }
    }

    public class CompletionWindow : CompletionWindowBase
    {
        private readonly ListBox _list = new ListBox();

        public CompletionWindow(TextArea textArea)
            : base(textArea)
        {
            Content = _list;
            Loaded += (s, e) => _list.ItemsSource = CompletionList.CompletionData.Select(d => d.Content).ToList();
            _list.MouseDoubleClick += (s, e) => RequestInsertion(e);
            CompletionList.InsertionRequested += (s, e) => RequestInsertion(e);
        }

        public CompletionList CompletionList { get; } = new CompletionList();

        private void RequestInsertion(EventArgs e)
        {
            if (_list.SelectedIndex >= 0)
            {
                var data = CompletionList.CompletionData[_list.SelectedIndex];
                data.Complete(TextArea, new TextSegment { StartOffset = StartOffset, Length = EndOffset - StartOffset }, e);
            }
            Close();
        }
    }

    public class OverloadInsightWindow : CompletionWindowBase
    {
        public OverloadInsightWindow(TextArea textArea)
            : base(textArea)
        {
        }

        public IOverloadProvider Provider { get; set; }
    }
}
