/*
 * An AvalonEdit text editor for XML that adds timer-driven code folding, syntax highlighting
 * matched to the theme, automatic closing tags, schema-based completion and a Find/Replace flow.
 * Folding runs on a one-second DispatcherTimer that recomputes folds over the whole document.
 * Highlighting is reloaded from embedded XSHD resources whenever the theme or DataContext changes.
 * Typed characters go through textArea_TextEntered, which inserts or removes closing tags and
 * opens completion lists built from an XsdParser; that parser only exists after Loaded when
 * IsAppDefinition is true. The Ctrl+F dialog, the lazily bound F3 and Shift+F3 keys, Find and
 * Replace all share the _lastFind* fields, so their call order decides where the next search
 * starts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;
using System.Xml;
using System.Xml.Schema;
using System.Windows.Input;
using System.IO;
using System.Windows.Controls;
using System.Text.RegularExpressions;
using System.ComponentModel;
using System.Text;
using ICSharpCode.AvalonEdit;
using ICSharpCode.AvalonEdit.Folding;
using ICSharpCode.AvalonEdit.CodeCompletion;
using ICSharpCode.AvalonEdit.Utils;
using ICSharpCode.AvalonEdit.Highlighting;
using ICSharpCode.AvalonEdit.Document;
using alnevan.resourcebuilder.kBuilder.Project.App.XHelper;
using alnevan.resourcebuilder.kBuilder.Project.App.Script.Find;
using alnevan.resourcebuilder.kBuilder.Shell;
using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.resourcebuilder.kBuilder.Properties;
using Gemini.Framework.Themes;
using Gemini.Framework;
using Gemini.Modules.ErrorList;
using Caliburn.Micro;


namespace alnevan.resourcebuilder.kBuilder.Project.App
{
    /// <summary>
    /// A TextEditor subclass whose folding, highlighting, find and completion features are set up
    /// in the constructor and on Loaded, and partly torn down on Unloaded.
    /// </summary>
    public class XmlEditor : TextEditor
    {
        public FoldingManager FoldingManager => _foldingManager;
        /// <summary>
        /// Defaults to true. Each change runs OnIsFoldingsEnabledChanged, which installs or
        /// uninstalls folding at once, even before Loaded.
        /// </summary>
        public static readonly DependencyProperty IsFoldingsEnabledProperty = DependencyProperty.Register
        (
            "IsFoldingsEnabled",
            typeof(bool),
            typeof(XmlEditor),
            new PropertyMetadata
            (
                true,
                OnIsFoldingsEnabledChanged
            )
        );

        public bool IsFoldingsEnabled
        {
            get => (bool)GetValue(IsFoldingsEnabledProperty);
            set => SetValue(IsFoldingsEnabledProperty, value);
        }

        /// <summary>
        /// Read only inside OnLoaded, so setting it after the control has loaded does not build the
        /// schema parser until the next Loaded event.
        /// </summary>
        public static readonly DependencyProperty IsAppDefinitionProperty = DependencyProperty.Register
        (
            "IsAppDefinition",
            typeof(bool),
            typeof(XmlEditor),
            new PropertyMetadata(false)
        );
        public bool IsAppDefinition
        {
            get => (bool)GetValue(IsAppDefinitionProperty);
            set => SetValue(IsAppDefinitionProperty, value);
        }

        readonly System.Text.RegularExpressions.Regex _validKeyword;

        /// <summary>
        /// Remembered from the last Find dialog so F3 and Shift+F3 can repeat the same search or
        /// replace without asking again.
        /// </summary>
        string _lastFindText, _lastReplaceText;
        bool _replaceMode, _matchCase, _replaceAll;
        /// <summary>
        /// Offset where the next forward search starts, usually just past the last match. -1 marks
        /// a search that found nothing, and the next Find call uses it to wrap around.
        /// </summary>
        int _lastFindIndex;
        /// <summary>
        /// Ensures the F3 and Shift+F3 bindings are added only once, on the first Find dialog that
        /// is not cancelled.
        /// </summary>
        bool _f3Bound;

        IErrorList _errorList;

        FoldingManager _foldingManager;
        XmlFoldingStrategy _foldingStrategy;
        XsdParser _xsdParser;
        /// <summary>
        /// Created by EnableFoldings and set to null by OnUnloaded, so it may be absent even while
        /// folding is enabled.
        /// </summary>
        DispatcherTimer _foldingUpdateTimer;

        private static void OnIsFoldingsEnabledChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // The cast holds because the property is registered with XmlEditor as owner type.
            var editor = (XmlEditor)d;
            if ((bool)e.NewValue)
            {
                editor.EnableFoldings();
            }
            else
            {
                editor.DisableFoldings();
            }
        }

        public XmlEditor()
        {
            _validKeyword = new System.Text.RegularExpressions.Regex("^[a-zA-Z_]+$");
            _toolTip = new ToolTip();

            // The error list is resolved only at run time, so the designer never touches the IoC
            // container.
            if (!DesignerProperties.GetIsInDesignMode(this))
            {
                _errorList = IoC.Get<IErrorList>();
            }

            ShowLineNumbers = true;
            // Tabs are typed as two spaces, and link detection is off, so URLs and e-mail
            // addresses in XML values stay plain text.
            Options = new TextEditorOptions
            {
                ConvertTabsToSpaces = true,
                IndentationSize = 2,
                EnableEmailHyperlinks = false,
                EnableHyperlinks = false
            };

            // Ctrl+F opens the Find/Replace dialog through the parameterless Find overload.
            var findGesture = new KeyGesture(Key.F, ModifierKeys.Control);
            InputBindings.Add(new InputBinding(new RelayCommand(o => Find()), findGesture));

            // TextEntered fires after the character is already in the document, which is why the
            // handler reads positions relative to CaretOffset.
            TextArea.TextEntered += textArea_TextEntered;
            MouseHover += OnMouseHover;
            // Every mouse move closes the tooltip, whichever handler opened it.
            MouseMove += OnMouseHoverStopped;
            DataContextChanged += XmlEditor_DataContextChanged;
            Loaded += OnLoaded;
            Unloaded += OnUnloaded;
        }
        /// <summary>
        /// Builds a compiled schema set from the embedded definition on a background task and keeps
        /// its first schema. Until the task finishes, _xsdParser stays null and completion finds
        /// nothing, because the calls that use it throw and textArea_TextEntered swallows the
        /// exception.
        /// </summary>
        private async void InitializeParserAsync()
        {
            await Task.Factory.StartNew(() =>
            {
                var schemas = new XmlSchemaSet();
                schemas.Add(null, XmlReader.Create(new StringReader(alnevan.resourcebuilder.kBuilder.Properties.Resources.Alnevan_App_Definition)));
                schemas.Compile();
                _xsdParser = new XsdParser(schemas.Schemas().Cast<XmlSchema>().First());
            });
        }


        /// <summary>
        /// Does nothing while folding is disabled, because _foldingManager is null then. The same
        /// is true of ExpandAll.
        /// </summary>
        public void CollapseAll()
        {
            var fm = _foldingManager;
            if (fm == null) return;

            fm.AllFoldings.Apply(fs => fs.IsFolded = true);
        }

        public void ExpandAll()
        {
            var fm = _foldingManager;
            if (fm == null) return;

            fm.AllFoldings.Apply(fs => fs.IsFolded = false);
        }

        /// <summary>
        /// These only pause and resume an existing timer. After Unloaded has cleared the timer,
        /// StartFoldingTimer does nothing until EnableFoldings creates a new one.
        /// </summary>
        public void StopFoldingTimer()
        {
            _foldingUpdateTimer?.Stop();
        }

        public void StartFoldingTimer()
        {
            _foldingUpdateTimer?.Start();
        }

        private void foldingUpdateTimer_Tick(object sender, EventArgs e)
        {
            // The strategy is checked but the manager is not. This still holds up because
            // DisableFoldings stops the timer before it clears the manager.
            if (_foldingStrategy != null)
            {
                _foldingStrategy.UpdateFoldings(_foldingManager, Document);
            }
        }


        /// <summary>
        /// Loaded can fire more than once. Each time, the parser is rebuilt and the theme handler
        /// is subscribed again; OnUnloaded removes that subscription to keep it balanced.
        /// </summary>
        void OnLoaded(object sender, RoutedEventArgs e)
        {
            if (DesignerProperties.GetIsInDesignMode(this))
                return;

            if (IsAppDefinition)
            {
                InitializeParserAsync();
            }


            var theme = IoC.Get<IThemeManager>();
            theme.CurrentThemeChanged += XmlEditor_CurrentThemeChanged;

            if (IsFoldingsEnabled)
            {
                EnableFoldings();
            }
        }

        /// <summary>
        /// Safe to call repeatedly. The manager and strategy are reused through ??, and an existing
        /// timer is only restarted. This matters because both the property callback and OnLoaded
        /// may call it.
        /// </summary>
        private void EnableFoldings()
        {
            _foldingManager = _foldingManager ?? FoldingManager.Install(TextArea);
            _foldingStrategy = _foldingStrategy ?? new XmlFoldingStrategy { ShowAttributesWhenFolded = true };

            // setup folding manager...
            if (_foldingUpdateTimer == null)
            {
                _foldingUpdateTimer = new DispatcherTimer();
                _foldingUpdateTimer.Interval = TimeSpan.FromSeconds(1);
                _foldingUpdateTimer.Tick += foldingUpdateTimer_Tick;
                _foldingUpdateTimer.Start();
            }
            else
            {
                _foldingUpdateTimer.Start();
            }
        }

        /// <summary>
        /// Uninstalling removes the folding margin and folds. The strategy and the stopped timer
        /// are kept, so EnableFoldings can resume with them.
        /// </summary>
        public void DisableFoldings()
        {
            _foldingUpdateTimer?.Stop();

            if (_foldingManager != null)
            {
                FoldingManager.Uninstall(_foldingManager);
                _foldingManager = null;
            }
        }

        void OnMouseHover(object sender, MouseEventArgs e)
        {
            if (_foldingManager == null)
                return;
        }
        void OnMouseHoverStopped(object sender, MouseEventArgs e)
        {
            _toolTip.IsOpen = false;
        }

        /// <summary>
        /// The folding manager stays installed here. Only the timer is dropped, so a later Loaded
        /// with folding enabled creates a fresh timer.
        /// </summary>
        void OnUnloaded(object sender, RoutedEventArgs e)
        {
            if (DesignerProperties.GetIsInDesignMode(this))
                return;

            var theme = IoC.Get<IThemeManager>();
            theme.CurrentThemeChanged -= XmlEditor_CurrentThemeChanged;

            if (_foldingUpdateTimer != null)
            {
                _foldingUpdateTimer.Stop();
                _foldingUpdateTimer = null;
            }
        }

        /// <summary>
        /// Shows the Find/Replace dialog, prefilled with the current selection. ShowInput returns
        /// null on cancel, and in that case nothing changes. Otherwise it stores the options for F3
        /// and then runs a find, a single replace, or a confirmed replace-all.
        /// </summary>
        void Find()
        {
            var vm = new FindViewModel();
            vm.Text = TextArea.Selection.GetText();

            var findText = IoC.Get<ShellViewModel>().ShowInput("Find", null, null, null, vm, null);

            if (findText is null)
                return;

            if (!_f3Bound)
            {
                var f3Gesture = new KeyGesture(Key.F3);
                InputBindings.Add(new InputBinding(new RelayCommand(o =>
                {
                    // In replace mode F3 performs the next single replace. After a replace-all it
                    // does nothing, because there is nothing left to step through.
                    if (_replaceMode)
                    {
                        if (_replaceAll)
                            return;

                        // If the selection is no longer the last replacement, the user has moved,
                        // so the search restarts from the caret instead of after the previous
                        // replacement.
                        if (TextArea.Selection.GetText() != _lastReplaceText)
                        {
                            _lastFindIndex = CaretOffset;
                        }

                        Replace(_lastFindText, _lastReplaceText, false);
                        return;
                    }

                    // If the selection still equals the last match, _lastFindIndex already points
                    // past it and the search continues from there. Otherwise it restarts at the
                    // caret.
                    if (TextArea.Selection.GetText() != _lastFindText)
                    {
                        _lastFindIndex = CaretOffset;
                    }

                    Find(_lastFindText);
                }), f3Gesture));

                // Shift+F3 searches backwards, and only in find mode. Find(reverse) starts at
                // _lastFindIndex - length - 1. After a forward match at 30 of a 5-character query,
                // _lastFindIndex is 35, so the backward search starts at 29 and skips the current
                // match.
                var f3ShiftGesture = new KeyGesture(Key.F3, ModifierKeys.Shift);
                InputBindings.Add(new InputBinding(new RelayCommand(o =>
                {
                    if (!_replaceMode)
                    {
                        if (!string.Equals(TextArea.Selection.GetText(), _lastFindText, _matchCase ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase))
                        {
                            // When the selection is not the last match, this sets the start so the
                            // backward search begins at caret - 1. For example, with the caret at
                            // 20 and a 2-character query, the value is 22 and the start is 19.
                            _lastFindIndex = CaretOffset + _lastFindText.Length;
                        }

                        Find(_lastFindText, true);
                    }
                }), f3ShiftGesture));

                _f3Bound = true;
            }

            // Every new dialog search starts at the caret, whatever the earlier search state was.
            _lastFindIndex = CaretOffset;
            _lastFindText = findText;
            _lastReplaceText = vm.ReplaceText ?? string.Empty;

            _replaceMode = vm.ReplaceMode;
            _matchCase = vm.MatchCase;
            _replaceAll = vm.IsReplaceAll;
            if (!_replaceMode)
            {
                Find(findText);
                return;
            }

            if (vm.IsReplaceAll)
            {
                var result = IoC.Get<ShellViewModel>().ShowQuestion("Replace", 
                    "All occurances will be replaced. Are you sure?", 
                    MahApps.Metro.IconPacks.PackIconMaterialDesignKind.None);

                if (result)
                {
                    // This action replaces every occurrence of string 
                    // with str in the current instance, using the culture and case 
                    // defined by stringComparison.
                    Text = Text.Replace(_lastFindText, _lastReplaceText, _matchCase ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase);
                }
                return;
            }

            // A single replace starts searching at the caret, which was just stored in
            // _lastFindIndex.
            Replace(_lastFindText, _lastReplaceText, false);
        }

        /// <summary>
        /// Selects the next match forward or backward and moves _lastFindIndex past it. With no
        /// match, it sets _lastFindIndex to -1 so the next call wraps around, and tells the user
        /// the end or beginning was reached.
        /// </summary>
        public void Find(string searchQuery, bool reverse = false)
        {
            // An empty query or empty document only resets the start position and selects nothing.
            // For an empty document, the reverse branch gives -1.
            if (string.IsNullOrEmpty(searchQuery))
            {
                if (reverse)
                {
                    _lastFindIndex = Text.Length - 1;
                    return;
                }

                _lastFindIndex = 0;
                return;
            }

            string text = Text;
            if (string.IsNullOrEmpty(text))
            {
                if (reverse)
                {
                    _lastFindIndex = Text.Length - 1;
                    return;
                }

                _lastFindIndex = 0;
                return;
            }

            // This wraps after a failed search. Forward starts at 0. Reverse starts at text length
            // + query length, so the start index becomes the last character: with length 100 and a
            // 3-character query, 103 - 3 - 1 = 99.
            if (_lastFindIndex < 0)
            {
                if (reverse)
                {
                    _lastFindIndex = text.Length + searchQuery.Length;
                }
                else
                {
                    _lastFindIndex = 0;
                }
            }

            int searchIndex;
            int reverseStartIndex = _lastFindIndex - searchQuery.Length - 1;
            // With nothing before the start position, this counts as not found. That also avoids
            // calling LastIndexOf with a negative start index.
            if (reverse && reverseStartIndex < 0)
            {
                searchIndex = -1;
            }
            else if (_matchCase)
            {
                searchIndex = !reverse 
                    ? text.IndexOf(searchQuery, _lastFindIndex) 
                    : text.LastIndexOf(searchQuery, reverseStartIndex);
            }
            else
            {
                searchIndex = !reverse 
                    ? text.IndexOf(searchQuery, _lastFindIndex, StringComparison.OrdinalIgnoreCase) 
                    : text.LastIndexOf(searchQuery, reverseStartIndex, StringComparison.OrdinalIgnoreCase);
            }

            if (searchIndex != -1)
            {
                this.Select(searchIndex, searchQuery.Length);
                DocumentLine line = TextArea.Document.GetLineByOffset(searchIndex);
                // The view scrolls to the line of the match but keeps the caret's current column.
                ScrollTo(line.LineNumber, TextArea.Caret.Location.Column);
                // Forward and backward matches both set the position just past the match, so
                // repeated F3 or Shift+F3 steps through the matches in turn.
                _lastFindIndex = searchIndex + searchQuery.Length;
            }
            else
            {
                _lastFindIndex = -1;

                if (!reverse)
                {
                   IoC.Get<ShellViewModel>().ShowMessage("Find Complete", "Find reached the end of the definition.", MahApps.Metro.IconPacks.PackIconMaterialDesignKind.None, null, true);
                    return;
                }

                IoC.Get<ShellViewModel>().ShowMessage("Find Complete", "Find reached the beginning of the definition.", MahApps.Metro.IconPacks.PackIconMaterialDesignKind.None, null, true);
            }
        }

        /// <summary>
        /// Replaces the first occurrence of s, either within the current selection or from
        /// _lastFindIndex onward. It then selects the inserted text and continues after it.
        /// </summary>
        public void Replace(string s, string replacement, bool selectedOnly)
        {
            int index = -1;

            if (selectedOnly)
            {
                index = _matchCase 
                    ? Text.IndexOf(s, SelectionStart, SelectionLength) 
                    : Text.IndexOf(s, SelectionStart, SelectionLength, StringComparison.OrdinalIgnoreCase);
            }
            else
            {
                index = _matchCase 
                    ? Text.IndexOf(s, _lastFindIndex) 
                    : Text.IndexOf(s, _lastFindIndex, StringComparison.OrdinalIgnoreCase);
            }

            if (index != -1)
            {
                Document.Replace(index, s.Length, replacement);
                this.Select(index, replacement.Length);
                // Continuing after the replacement keeps its own text from matching again.
                // Replacing "a" with "aa" at index 5 sets the position to 7.
                _lastFindIndex = index + replacement.Length;
                DocumentLine line = TextArea.Document.GetLineByOffset(index);
                ScrollTo(line.LineNumber, TextArea.Caret.Location.Column);
            }
            else
            {
                // On a miss the position goes back to 0, so the next F3 wraps to the top. The
                // caret moves to the start only if the text still contains s.
                _lastFindIndex = 0;
                if (Text.IndexOf(s, _lastFindIndex) != -1)
                {
                    CaretOffset = 0;
                }

                IoC.Get<ShellViewModel>().ShowMessage("Find Complete", "Find reached the end of the definition.", MahApps.Metro.IconPacks.PackIconMaterialDesignKind.None, null, true);
            }
        }

        /// <summary>
        /// The line number uses AvalonEdit's 1-based numbering. The selection covers the line's
        /// text but not its line break.
        /// </summary>
        public void SelectLine(int line)
        {
            var textLine = Document.GetLineByNumber(line);
            Select(textLine.Offset, textLine.Length);
        }

        void XmlEditor_CurrentThemeChanged(object sender, EventArgs e)
        {
            // Reloads the XSHD definition so the highlighting colours match the new theme.
            UpdateHighlight();
        }

        void XmlEditor_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            UpdateHighlight();
        }

        /// <summary>
        /// Picks the dark XSHD only when the theme's name is exactly "Dark"; every other theme gets
        /// the light one. References inside the definition are resolved against the global
        /// HighlightingManager.
        /// </summary>
        void UpdateHighlight()
        {
            byte[] xshdBytes;

            if (IoC.Get<IThemeManager>().CurrentTheme.Name == "Dark")
                xshdBytes = alnevan.resourcebuilder.kBuilder.Properties.Resources.XML_Dark;
            else
                xshdBytes = alnevan.resourcebuilder.kBuilder.Properties.Resources.XML_Light;

            using (var stream = new MemoryStream(xshdBytes))
            using (var reader = XmlReader.Create(stream))
            {
                IHighlightingDefinition hl = ICSharpCode.AvalonEdit.Highlighting.Xshd.HighlightingLoader.Load(reader, ICSharpCode.AvalonEdit.Highlighting.HighlightingManager.Instance);
                this.SyntaxHighlighting = hl;
            }
        }

        /// <summary>
        /// Runs after each typed string. The switch handles four triggers: "&gt;" and "/" keep
        /// closing tags in step, while "&lt;" and space open completion lists. All exceptions from
        /// parsing or completion are swallowed so typing never fails.
        /// </summary>
        private void textArea_TextEntered(object sender, TextCompositionEventArgs e)
        {
            var editor = this;
            try
            {
                switch (e.Text)
                {
                    case ">":
                        var offset = editor.CaretOffset;
                        // offset - 1 is the position of the ">" just typed. Comments ("!--") and
                        // blank names get no closing tag.
                        var element = XmlParser.GetElementAtCursor(editor.Text, offset - 1);
                        if (!string.IsNullOrWhiteSpace(element) && "!--" != element)
                        {
                            // don't insert a closing tag if it's an "accidental" element
                            // i.e. if you type "<<test>" we don't need to insert it
                            if (!XmlParser.IsClosingElement(editor.Text, offset - 1, element))
                            {

                                var closingTag = "</" + element + ">";
                                var text = editor.Text;

                                // Only the text just after the caret is checked for an existing
                                // closing tag. The length is clamped at zero so Substring never
                                // throws near the end of the document. For example, with offset
                                // 10, a document of 100 characters and "</ab>" (5 characters),
                                // min(55, 100 - 10) gives 55 characters to scan.
                                if (!text.Substring(offset, Math.Max(0, Math.Min(closingTag.Length + 50, text.Length - offset))).TrimStart()
                                        .StartsWith(closingTag))
                                {
                                    editor.TextArea.Document.Insert(offset, closingTag);
                                    // The caret is put back before the inserted tag, so typing
                                    // continues between the opening and closing tags.
                                    editor.CaretOffset = offset; // restore the caret position the actual user clicked at
                                }
                            }
                        }

                        // A completion list left open from "<" or space is closed once the tag is
                        // finished.
                        if (_currentCompletionWindow != null)
                            _currentCompletionWindow.Close();
                        break;
                    case "/":
                        var elementWhereTagWasClosed = editor.CaretOffset;
                        // This handles turning an element into a self-closing tag by typing "/"
                        // just before its ">".
                        if (editor.Text.Length > elementWhereTagWasClosed + 2 && editor.Text[elementWhereTagWasClosed] == '>')
                        {
                            var currentElement = XmlParser.GetElementAtCursor(editor.Text, elementWhereTagWasClosed - 1);
                            if (!string.IsNullOrWhiteSpace(currentElement))
                            {
                                var expected = "</" + currentElement + ">";

                                var start = elementWhereTagWasClosed + 1;
                                // The loop bound keeps Substring inside the text. Only the first
                                // non-whitespace run after ">" is checked, so a matching closing
                                // tag further away is left alone. For example, in "<a/></a>" with
                                // the caret at 3, if the parser returns "a", "</a>" at 4 is
                                // removed and "<a/>" remains.
                                for (int idx = start; idx < editor.Text.Length - expected.Length + 1; idx++)
                                {
                                    if (!char.IsWhiteSpace(editor.Text[idx]))
                                    {
                                        if (editor.Text.Substring(idx, expected.Length) == expected)
                                        {
                                            editor.Document.Remove(idx, expected.Length);
                                        }
                                        break;
                                    }
                                }
                            }

                            if (_currentCompletionWindow != null)
                                _currentCompletionWindow.Close();
                        }
                        break;
                    case "<":

                        // The parent path is computed from the whole text rather than from the
                        // caret.
                        var currentPath = XmlParser.GetParentElementPath(Text);
                        var addedAutocomplete = ProvidePossibleElementsAutocomplete(currentPath);
                        InvokeCompletionWindow(addedAutocomplete, false);
                        break;
                    case " ":
                        //Get position in entire text where active element started
                        var elementStartPosition = XmlParser.GetActiveElementStartIndex(Text, CaretOffset);
                        // Check if the intellisense was triggered indeed by pressing space when an element was open - e. g. when you press space not in a tag but after a closed one, this does not trigger the window
                        if (elementStartPosition != -1)
                        {
                            var activeElementStartPath = XmlParser.GetActiveElementStartPath(Text, CaretOffset);
                            var addedAutocompleteAttributes = ProvidePossibleAttributesAutocomplete(activeElementStartPath);
                            InvokeCompletionWindow(addedAutocompleteAttributes, true);
                        }
                        break;
                }
            }

            catch (Exception)
            {
            }

            // Handled is set for characters that are neither letters, digits nor punctuation. That
            // includes space and the math symbols "<" and ">", but not "/", which counts as
            // punctuation.
            if (e.Text.Length > 0)
            {
                var ch = e.Text[0];
                if (!char.IsLetterOrDigit(ch) && !char.IsPunctuation(ch))
                {
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Returns (name, data type) pairs for the elements allowed at the given path. With an
        /// empty path these are the schema roots, skipping null entries. Otherwise the path is
        /// turned into a string like "//root/child" and looked up. An unknown path gives an empty
        /// list.
        /// </summary>
        public List<(string, string)> ProvidePossibleElementsAutocomplete(XmlElementInformation path)
        {
            var list = new List<(string, string)>();

            if (path.IsEmpty)
            {
                foreach (var rootElement in _xsdParser.GetRoots())
                {
                    if (rootElement != null)
                    {
                        list.Add((rootElement.Name, rootElement.DataType));
                    }
                }
            }
            else
            {
                var currentPathXsd = new StringBuilder();
                currentPathXsd.Append("/");
                foreach (var element in path.Elements)
                {
                    currentPathXsd.Append("/" + element.Name);
                }

                var info = _xsdParser.GetInformation(currentPathXsd.ToString());
                if (info != null)
                {
                    foreach (var child in info.Elements)
                    {
                        list.Add((child.Name, child.DataType));
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// Mirrors the element lookup but collects attributes. With an empty path, it gathers the
        /// attributes of every root element together.
        /// </summary>
        public List<(string, string)> ProvidePossibleAttributesAutocomplete(XmlElementInformation path)
        {
            var list = new List<(string, string)>();

            if (path.IsEmpty)
            {
                foreach (var rootElement in _xsdParser.GetRoots())
                {
                    if (rootElement != null)
                    {
                        foreach (var attribute in rootElement.Attributes)
                        {
                            list.Add((attribute.Name, attribute.DataType));
                        }
                    }
                }
            }
            else
            {
                var currentPathXsd = new StringBuilder();
                currentPathXsd.Append("/");
                foreach (var element in path.Elements)
                {
                    currentPathXsd.Append("/" + element.Name);
                }

                var info = _xsdParser.GetInformation(currentPathXsd.ToString());
                if (info != null)
                {
                    foreach (var attribute in info.Attributes)
                    {
                        list.Add((attribute.Name, attribute.DataType));
                    }
                }
            }

            return list;
        }


        //Displays the autocompletion window next to the cursor
        private void InvokeCompletionWindow(List<(string, string)> elementAutocompleteList, bool isAttribute)
        {
            // An empty list opens no window and leaves any current window as it is.
            if (elementAutocompleteList.Any())
            {
                this._currentCompletionWindow = new CompletionWindow(TextArea);
                IList<ICompletionData> data = this._currentCompletionWindow.CompletionList.CompletionData;
                
                // Entries are sorted by name. The data type and the attribute flag go to
                // XmlCompletionData unchanged.
                foreach (var element in elementAutocompleteList.OrderBy(e => e.Item1))
                {
                    data.Add(new XmlCompletionData(element.Item1, element.Item2, isAttribute));
                }
                
                _currentCompletionWindow.Show();
                // Clearing the field on close keeps the ">" and "/" branches from closing a window
                // that is already gone.
                _currentCompletionWindow.Closed += delegate
                {
                    _currentCompletionWindow = null;
                };
            }
        }

        private readonly ToolTip _toolTip;
        /// <summary>
        /// The completion window currently open, or null when none is shown.
        /// </summary>
        private CompletionWindow _currentCompletionWindow;
    }



    /// <summary>
    /// A plain message type that carries only a line number.
    /// </summary>
    public sealed class XmlEditorSelectLineEventMessage
    {
        public int Line { get; set; }
    }
}
