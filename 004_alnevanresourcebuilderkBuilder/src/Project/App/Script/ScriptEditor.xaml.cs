/*
 * An AvalonEdit text editor for scripts. It adds line numbers, four-space indentation, a Ctrl+F
 * find/replace prompt with F3 and Shift+F3 repeat keys, JavaScript highlighting that follows the
 * theme, and completion driven by reflection. The find state (last query, replacement, mode flags
 * and _lastFindIndex) lives in fields shared by the prompt handler, Find, Replace and the F3
 * bindings, so each repeat resumes where the last match ended. Highlighting reloads whenever the
 * data context or the shell theme changes. Typing "." or "(" walks back over the chain of words
 * before the caret, maps that chain onto entity types by naming convention, and pops up member
 * names or method signatures. On unload, error list entries whose path equals the script's
 * composite name are removed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;
using ICSharpCode.AvalonEdit;
using ICSharpCode.AvalonEdit.CodeCompletion;
using ICSharpCode.AvalonEdit.Document;
using ICSharpCode.AvalonEdit.Highlighting;
using ICSharpCode.AvalonEdit.Highlighting.Xshd;
using Gemini.Framework;
using Gemini.Framework.Themes;
using System.Windows.Controls.Primitives;
using Gemini.Modules.ErrorList;
using Caliburn.Micro;
using alnevan.resourcebuilder.kBuilder.Project.App.Script.Find;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Input;
using alnevan.resourcebuilder.kBuilder.Shell;
using MahApps.Metro.IconPacks;
using System.Text.RegularExpressions;

namespace alnevan.resourcebuilder.kBuilder.Project.App.Script
{
    public class ScriptEditor : TextEditor
    {
        /// <summary>
        /// The open completion popup, or null when none is shown; its Closed handler resets it, and
        /// textArea_TextEntering only forwards keystrokes while it is set.
        /// </summary>
        private CompletionWindow _completionWindow;
        /// <summary>
        /// The open signature popup, or null; typing "." closes it before completion is offered.
        /// </summary>
        private OverloadInsightWindow _overloadInsightWindow;
        /// <summary>
        /// Accepts only tokens made entirely of ASCII letters and underscores, so a token holding a
        /// digit or operator ends the backward walk in textArea_TextEntered.
        /// </summary>
        private Regex _validKeyword = new Regex(@"^[a-zA-Z_]+$");
        
        private string _lastFindText;
        private string _lastReplaceText;
        private bool _replaceMode;
        private bool _matchCase;
        private bool _replaceAll;
        /// <summary>
        /// Offset where the next forward search begins; reverse searches end before it. A value of
        /// -1 means the last search ran out, and Find then wraps to the start or end.
        /// </summary>
        private int _lastFindIndex;
        /// <summary>
        /// Set after the first confirmed prompt so later Ctrl+F presses do not add duplicate F3
        /// bindings.
        /// </summary>
        private bool _f3Bound;

        /// <summary>
        /// Only resolved outside the designer, since IoC is not set up at design time.
        /// </summary>
        private IErrorList _errorList;
        public static readonly DependencyProperty PropertiesPopupProperty = DependencyProperty.Register("PropertiesPopup", typeof(Popup), typeof(ScriptEditor), new PropertyMetadata(null));
        public Popup PropertiesPopup
        {
            get { return (Popup)GetValue(PropertiesPopupProperty); }
            set { SetValue(PropertiesPopupProperty, value); }
        }

        public ScriptEditor()
        {
            if (!DesignerProperties.GetIsInDesignMode(this))
            {
                _errorList = IoC.Get<IErrorList>();
            }

            this.ShowLineNumbers = true;
            this.Options = new TextEditorOptions()
            {
                ConvertTabsToSpaces = true,
                IndentationSize = 4
            };

            KeyGesture keyGestureCtrlF = new KeyGesture(Key.F, ModifierKeys.Control);
            this.InputBindings.Add(new InputBinding(new RelayCommand(o => Find()), keyGestureCtrlF));

            this.TextArea.TextEntering += textArea_TextEntering;
            this.TextArea.TextEntered += textArea_TextEntered;
            this.DataContextChanged += ScriptEditor_DataContextChanged;
            this.Loaded += OnLoaded;
            this.Unloaded += OnUnloaded;

            // Starts disabled; OnLoaded enables it outside the designer, so a design-time editor
            // stays read-only.
            this.IsEnabled = false;
        }

        /// <summary>
        /// Builds the token around a position: it prepends characters leftward from the character
        /// at the position until one trims to empty (whitespace or ! , ( ) ; [), then appends
        /// characters rightward from the next one, which also stop at '.'. For "foo.bar(x)" at the
        /// 'b' it collects "foo.b" leftward, then "ar" up to '(', giving "foo.bar".
        /// </summary>
        public static string GetWordUnderMouse(TextDocument document, TextViewPosition position)
        {
            string s = string.Empty;
            int line = position.Line;
            int col = position.Column;
            int offset = document.GetOffset(line, col);

            // At the very end of the document there is no character at the offset, so the scan
            // starts on the last one.
            if (offset >= document.TextLength)
            {
                offset -= 1;
            }

            var c = document.GetText(offset, 1);
            while (!string.IsNullOrWhiteSpace(c.Trim('!', ',', '(', ')', ';', '[')))
            {
                s = c + s;
                offset -= 1;
                if (offset < 0)
                {
                    break;
                }
                c = document.GetText(offset, 1);
            }

            // The character at the original offset was already taken by the left scan, so the
            // right scan starts one past it and runs only if such a character exists.
            offset = document.GetOffset(line, col);
            if (offset < (document.TextLength - 1))
            {
                offset += 1;
                c = document.GetText(offset, 1);
                while (!string.IsNullOrWhiteSpace(c.Trim('!', ',', '.', '(', ')', ';', '[')))
                {
                    s = s + c;
                    offset += 1;
                    if (offset >= document.TextLength)
                    {
                        break;
                    }
                    c = document.GetText(offset, 1);
                }
            }
            return s;
        }

        #region Load and unload
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            if (!DesignerProperties.GetIsInDesignMode(this))
            {
                // Paired with the unsubscribe in OnUnloaded so an unloaded editor no longer
                // reloads highlighting on theme changes.
                IoC.Get<IThemeManager>().CurrentThemeChanged += ScriptEditor_CurrentThemeChanged;
                this.IsEnabled = true;
            }
        }

        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
            if (!DesignerProperties.GetIsInDesignMode(this))
            {
                IoC.Get<IThemeManager>().CurrentThemeChanged -= ScriptEditor_CurrentThemeChanged;
            }

            // ToArray snapshots the matches so removing them does not alter the collection while
            // it is being enumerated.
            ErrorListItem[] toRemove = _errorList.Items.Where(item => item.Path == _scriptName).ToArray();
            foreach (ErrorListItem item in toRemove)
            {
                _errorList.Items.Remove(item);
            }
        }
        #endregion

        #region Find/replace
        /// <summary>
        /// Shows the find prompt prefilled with the selection; a null result means the user
        /// cancelled, and the stored search state is then left untouched.
        /// </summary>
        private void Find()
        {
            FindViewModel viewModel = new FindViewModel();
            viewModel.Text = this.TextArea.Selection.GetText();

            var text = IoC.Get<ShellViewModel>().ShowInput(
                "Find",
                null,
                null,
                promptViewModel: viewModel);

            if (text == null)
            {
                return;
            }

            if (!_f3Bound)
            {
                //bind the search shortcuts once only
                KeyGesture keyGestureF3 = new KeyGesture(Key.F3);
                this.InputBindings.Add(new InputBinding(
                    new RelayCommand(o =>
                    {
                        if (_replaceMode)
                        {
                            if (_replaceAll)
                            {
                                return;
                            }

                            // If the selection is no longer the text just inserted, the user has
                            // moved on, so the search restarts at the caret; otherwise it
                            // continues from the offset Replace left past that insertion.
                            if (this.TextArea.Selection.GetText() != _lastReplaceText)
                            {
                                _lastFindIndex = this.CaretOffset;
                            }

                            Replace(_lastFindText, _lastReplaceText, false);
                        }
                        else
                        {
                            if (this.TextArea.Selection.GetText() != _lastFindText)
                            {
                                _lastFindIndex = this.CaretOffset;
                            }

                            Find(_lastFindText);
                        }
                    }),
                    keyGestureF3));

                KeyGesture keyGestureShiftF3 = new KeyGesture(Key.F3, ModifierKeys.Shift);
                this.InputBindings.Add(new InputBinding(
                    new RelayCommand(o =>
                    {
                        // Shift+F3 only searches backward and does nothing in replace mode.
                        if (!_replaceMode)
                        {
                            if (!string.Equals(this.TextArea.Selection.GetText(), _lastFindText, _matchCase ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase))
                            {
                                // Find subtracts the query length plus one from this index, so
                                // caret + length makes the reverse search find only matches ending
                                // before the caret. With caret 10 and "ab": 12 - 2 - 1 = 9.
                                _lastFindIndex = this.CaretOffset + _lastFindText.Length;
                            }

                            Find(_lastFindText, true);
                        }
                    }),
                    keyGestureShiftF3));
                _f3Bound = true;
            }

            // The new query starts at the caret. These fields are written after the bindings
            // exist, and the bindings read them on every press.
            _lastFindIndex = this.CaretOffset;
            _lastFindText = text;
            _lastReplaceText = viewModel.ReplaceText;
            _replaceMode = viewModel.ReplaceMode;
            _matchCase = viewModel.MatchCase;
            _replaceAll = viewModel.IsReplaceAll;

            if (_replaceMode)
            {
                if (viewModel.IsReplaceAll)
                {
                    if (IoC.Get<ShellViewModel>().ShowQuestion("Replace", "All occurances will be replaced. Are you sure?"))
                    {
                        // Replace-all rewrites the whole Text in one assignment, honouring the
                        // match-case flag through the StringComparison overload.
                        this.Text = this.Text.Replace(_lastFindText, _lastReplaceText, _matchCase ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase);
                    }
                }
                else
                {
                    // A single replace acts on the first match at or after the caret.
                    Replace(_lastFindText, _lastReplaceText, false);
                }
            }
            else
            {
                Find(text);
            }
        }

        /// <summary>
        /// Searches forward with IndexOf from _lastFindIndex or backward with LastIndexOf, then
        /// selects and scrolls to the hit. An empty query or empty text only resets the index and
        /// shows no message.
        /// </summary>
        public void Find(string searchQuery, bool reverse = false)
        {
            if (string.IsNullOrEmpty(searchQuery))
            {
                if (!reverse)
                {
                    _lastFindIndex = 0;
                }
                else
                {
                    _lastFindIndex = this.Text.Length - 1;
                }
                return;
            }

            string t = this.Text;
            if (string.IsNullOrEmpty(t))
            {
                if (!reverse)
                {
                    _lastFindIndex = 0;
                }
                else
                {
                    _lastFindIndex = this.Text.Length - 1;
                }
                return;
            }

            // After a miss the index is -1, so the search wraps around. Forward restarts at 0;
            // reverse moves past the end so that reverseStart lands on the last character. For
            // text length 20 and "ab": 20 + 2 - 2 - 1 = 19.
            if (_lastFindIndex < 0)
            {
                if (!reverse)
                {
                    _lastFindIndex = 0;
                }
                else
                {
                    _lastFindIndex = t.Length + searchQuery.Length;
                }
            }
            int i;
            // LastIndexOf with a start index returns only matches lying wholly at or before that
            // index. Using _lastFindIndex - length - 1 therefore skips the match just found: after
            // a hit at 7 with "ab", the index is 9 and the next reverse search ends at 6.
            int reverseStart = _lastFindIndex - searchQuery.Length - 1;

            // _matchCase comes from the last prompt, so public callers also search with that
            // setting.
            if (_matchCase)
            {
                if (!reverse)
                {
                    i = t.IndexOf(searchQuery, _lastFindIndex);
                }
                else
                {
                    i = reverseStart < 0 ? -1 : t.LastIndexOf(searchQuery, reverseStart);
                }
            }
            else
            {
                if (!reverse)
                {
                    i = t.IndexOf(searchQuery, _lastFindIndex, StringComparison.OrdinalIgnoreCase);
                }
                else
                {
                    i = reverseStart < 0 ? -1 : t.LastIndexOf(searchQuery, reverseStart, StringComparison.OrdinalIgnoreCase);
                }
            }

            if (i != -1)
            {
                //select the string (will not select if not focused)
                this.Select(i, searchQuery.Length);

                //check to see if it is visible. if not, scroll to it. this does not focus the caret though
                DocumentLine line = this.TextArea.Document.GetLineByOffset(i);
                this.ScrollTo(line.LineNumber, this.TextArea.Caret.Location.Column);

                // Moving just past the match lets the next forward search find the following
                // occurrence instead of the same one.
                _lastFindIndex = i + searchQuery.Length;
            }
            else
            {
                // Marks the miss so the next call wraps around as handled above.
                _lastFindIndex = -1;

                if (!reverse)
                {
                    IoC.Get<ShellViewModel>().ShowMessage("Find Complete", "Find reached the end of the script.", PackIconMaterialDesignKind.None);
                }
                else
                {
                    IoC.Get<ShellViewModel>().ShowMessage("Find Complete", "Find reached the beginning of the script.", PackIconMaterialDesignKind.None);
                }
            }
        }

        /// <summary>
        /// Replaces the next occurrence of s, searching only within the current selection when
        /// selectedOnly is set, otherwise from _lastFindIndex. It then selects the inserted text
        /// and scrolls to it.
        /// </summary>
        public void Replace(string s, string replacement, bool selectedOnly)
        {
            int i = -1;

            if (selectedOnly)
            {
                if (_matchCase)
                {
                    i = this.Text.IndexOf(s, this.SelectionStart, this.SelectionLength);
                }
                else
                {
                    i = this.Text.IndexOf(s, this.SelectionStart, this.SelectionLength, StringComparison.OrdinalIgnoreCase);
                }
            }
            else
            {
                if (_matchCase)
                {
                    i = this.Text.IndexOf(s, _lastFindIndex);
                }
                else
                {
                    i = this.Text.IndexOf(s, _lastFindIndex, StringComparison.OrdinalIgnoreCase);
                }
            }

            if (i != -1)
            {
                this.Document.Replace(i, s.Length, replacement);
                // _lastFindIndex moves past the inserted text, so the next F3 finds the following
                // match.
                _lastFindIndex = i + replacement.Length;
                // The selection equals the replacement text, which the F3 handler compares against
                // to decide whether to continue from here.
                this.Select(i, replacement.Length);

                DocumentLine line = this.TextArea.Document.GetLineByOffset(i);
                this.ScrollTo(line.LineNumber, this.TextArea.Caret.Location.Column);
            }
            else
            {
                // On a miss the next search restarts at the top; the caret is moved to the start
                // only if the text still contains s, so a later F3 begins there.
                _lastFindIndex = 0;
                if (this.Text.IndexOf(s, _lastFindIndex) != -1)
                {
                    this.CaretOffset = 0;
                }

                IoC.Get<ShellViewModel>().ShowMessage("Find Complete", "Find reached the end of the script.", PackIconMaterialDesignKind.None);
            }
        }
        #endregion

        #region Highlighting
        private void ScriptEditor_CurrentThemeChanged(object sender, System.EventArgs e)
        {
            UpdateHighlight();
        }

        /// <summary>
        /// Composite of the owning app's root name and the script name; error list items carry this
        /// as their path, and OnUnloaded removes them by it.
        /// </summary>
        string _scriptName = string.Empty;
        /// <summary>
        /// DataContext must be a ScriptViewModel with an AppViewModel ancestor; any other context
        /// makes the cast or the name lookup fail.
        /// </summary>
        private void ScriptEditor_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            UpdateHighlight();
            var script = (ScriptViewModel)this.DataContext;
            AppViewModel app = script.GetAncestorViewModel<AppViewModel>(int.MaxValue);           
            _scriptName = alnevan.galnelio.utility.ObjectNameHelper.CreateCompositeObjectName(app.RootName, script.Name);
        }

        /// <summary>
        /// Loads the XSHD highlighting definition from embedded bytes: the dark variant when the
        /// theme is named exactly "Dark", the light one for every other theme. Passing
        /// HighlightingManager.Instance lets the definition resolve any other definitions it
        /// references.
        /// </summary>
        private void UpdateHighlight()
        {
            byte[] bytes;
            if (IoC.Get<IThemeManager>().CurrentTheme.Name == "Dark")
            {
                bytes = Properties.Resources.JavaScript_Dark;
            }
            else
            {
                bytes = Properties.Resources.JavaScript_Light;
            }

            using (MemoryStream stream = new MemoryStream(bytes))
            {
                using (XmlReader xmlReader = XmlReader.Create(stream))
                {
                    IHighlightingDefinition buttonDarkHighlighting = HighlightingLoader.Load(xmlReader, HighlightingManager.Instance);
                    this.SyntaxHighlighting = buttonDarkHighlighting;
                }
            }
        }
        #endregion

        #region Intellisense
        /// <summary>
        /// Runs after a character is inserted, so CaretOffset is already past the typed "." or "("
        /// and offset - 1 points at it.
        /// </summary>
        private void textArea_TextEntered(object sender, System.Windows.Input.TextCompositionEventArgs e)
        {
            if (!(this.DataContext is ScriptViewModel))
            {
                return;
            }

            if (e.Text == "." || e.Text == "(")
            {
                // Tokens are pushed while walking right to left, so the leftmost word of the chain
                // ends on top and is popped first during resolution.
                Stack<string> keywords = new Stack<string>();
                IEnumerable<string> found = null;

                //get the previous keyword
                int offset = this.CaretOffset;
                while (true)
                {
                    // Each step jumps back to the previous word start and takes the text from
                    // there up to the character before the current offset as one token: an
                    // identifier, a "()" call marker or a "." separator.
                    int caret = TextUtilities.GetNextCaretPosition(this.Document, offset - 1, LogicalDirection.Backward, CaretPositioningMode.WordStart);
                    if (caret < 0)
                    {
                        break;
                    }
                    string s = this.Text.Substring(caret, (offset - 1) - caret);
                    // The next step's offset - 1 then equals this word start, so the following
                    // token ends just before the one taken here.
                    offset = caret + 1;

                    // A trailing "()." is accepted only once a later token exists, and it is
                    // trimmed to "()" so the resolvers see one call-marker form.
                    if (s == "()" || (s == "()." && keywords.Count > 0))
                    {
                        if (s == "().")
                            s = s.Remove(s.Length - 1, 1);
                        keywords.Push(s);
                    }
                    else if (s == ".")
                    {

                    }
                    else if (_validKeyword.IsMatch(s))
                    {
                        keywords.Push(s);
                        if (found != null)
                            break;
                    }
                    else
                    {
                        // Any other token, such as whitespace, operators or words with digits,
                        // marks the start of the chain.
                        break;
                    }
                }

                if (keywords.Count > 0)
                {
                    // "(" shows overload signatures for the method just named and returns without
                    // opening a completion list.
                    if (e.Text == "(")
                    {
                        var methodSignatures = GetIntellisenseMethodSignatures(keywords);
                        if (methodSignatures != null && methodSignatures.Any())
                        {
                            _overloadInsightWindow = new OverloadInsightWindow(this.TextArea);
                            _overloadInsightWindow.Provider = new OverloadProvider(methodSignatures);

                            _overloadInsightWindow.Show();
                            _overloadInsightWindow.Closed += delegate
                            {
                                _overloadInsightWindow = null;
                            };
                        }

                        return;
                    }

                    found = GetIntellisense(keywords);
                }

                if (_overloadInsightWindow != null)
                    _overloadInsightWindow.Close();

                if (found != null && found.Any())
                {
                    // One completion entry per display name; MinWidth keeps short names from
                    // shrinking the popup.
                    _completionWindow = new CompletionWindow(this.TextArea);
                    IList<ICompletionData> data = _completionWindow.CompletionList.CompletionData;

                    foreach (string s in found)
                    {
                        data.Add(new CompletionData(s));
                    }

                    _completionWindow.MinWidth = 200;
                    _completionWindow.Show();
                    _completionWindow.Closed += delegate
                    {
                        _completionWindow = null;
                    };
                }
            }
        }

        /// <summary>
        /// Picks a root type by naming convention: an exact name, or a name with a lowercase first
        /// letter and a known suffix. The checks run in order and the first match wins, so
        /// "ordersES" maps to EntitySet, "orderEntity" to Entity and "userSaveOptions" to
        /// SaveOptions. Unknown words return null.
        /// </summary>
        private IEnumerable<MethodInfo> GetIntellisenseMethodsForKeyword(string keyword)
        {
            IEnumerable<MethodInfo> methods = null;

            if (keyword == "platform")
            {
                methods = BuildPlatformIntellisense();
            }
            else if (keyword == "entitySet" || (Char.IsLower(keyword[0]) && (keyword.EndsWith("EntitySet") || keyword.EndsWith("ES"))))
            {
                methods = BuildIntellisense(typeof(alnevan.galnelio.entity.EntitySet));
            }
            else if (keyword == "entity" || (Char.IsLower(keyword[0]) && keyword.EndsWith("Entity")))
            {
                methods = BuildIntellisense(typeof(alnevan.galnelio.entity.Entity));
            }
            else if (keyword == "entityAttribute" || (Char.IsLower(keyword[0]) && keyword.EndsWith("EntityAttribute")))
            {
                methods = BuildIntellisense(typeof(alnevan.galnelio.entity.EntityAttribute));
            }
            else if (keyword == "saveOptions" || (Char.IsLower(keyword[0]) && keyword.EndsWith("SaveOptions")))
            {
                methods = BuildIntellisense(typeof(alnevan.galnelio.save.SaveOptions));
            }
            return methods;
        }

        /// <summary>
        /// Resolves the chain from its start. A root keyword sets the current member list. A name
        /// followed by "()" becomes the return type of the first method with that name, and any
        /// other name becomes the type of its property getter. For "myEntity.getSet()." the pops
        /// are myEntity, getSet, then "()" via Peek. Any step that fails returns null, so no popup
        /// appears.
        /// </summary>
        private IEnumerable<string> GetIntellisense(Stack<string> keywords)
        {
            IEnumerable<MethodInfo> methods = null;

            while(keywords.Count > 0)
            {
                string k = keywords.Pop();

                // A root keyword is checked first at every step, so a member whose name matches a
                // root convention restarts from that root type rather than being looked up as a
                // member.
                IEnumerable<MethodInfo> found = GetIntellisenseMethodsForKeyword(k);
                if (found != null)
                {
                    methods = found;
                    continue;
                }

                // look for any methods that might be insensitive in some way
                if (methods != null)
                {
                    if (keywords.Count > 0 && keywords.Peek() == "()")
                    {
                        keywords.Pop();
                        // When a method is overloaded, only the first one found supplies the
                        // return type.
                        MethodInfo mi = methods.FirstOrDefault(m => m.Name == k);
                        if (mi != null && mi.ReturnType != null)
                        {
                            methods = BuildIntellisense(mi.ReturnType);
                        }
                        else
                        {
                            methods = null;
                        }
                    }
                    else
                    {
                        MethodInfo mi = methods.FirstOrDefault(m => m.Name.StartsWith("get_") && m.Name.Remove(0, 4) == k);
                        if (mi != null && mi.ReturnType != null)
                        {
                            methods = BuildIntellisense(mi.ReturnType);
                        }
                        else
                        {
                            methods = null;
                        }
                    }
                }

                if (methods == null)
                {
                    return null;
                }
            }

            if (methods != null)
            {
                return GetIntellisenseDisplay(methods);
            }
            else
            {
                return new string[0];
            }
        }

        /// <summary>
        /// Same walk as GetIntellisense, except the last token is the method being opened. A root
        /// keyword is tried only when more tokens follow, and the final name returns the signatures
        /// of every overload with that name. Returns null on a failed step and an empty array if
        /// the chain ends without a final name.
        /// </summary>
        private IEnumerable<string> GetIntellisenseMethodSignatures(Stack<string> keywords)
        {
            IEnumerable<MethodInfo> methods = null;
            while (keywords.Count > 0)
            {
                string k = keywords.Pop();

                if (keywords.Count > 0)
                {
                    IEnumerable<MethodInfo> found = GetIntellisenseMethodsForKeyword(k);
                    if (found != null)
                    {
                        methods = found;
                        continue;
                    }
                }

                // look for any methods that might be insensitive in some way
                if (methods != null)
                {
                    if (keywords.Count > 0 && keywords.Peek() == "()")
                    {
                        keywords.Pop();
                        MethodInfo mi = methods.FirstOrDefault(m => m.Name == k);
                        if (mi != null && mi.ReturnType != null)
                        {
                            methods = BuildIntellisense(mi.ReturnType);
                        }
                        else
                        {
                            methods = null;
                        }
                    }
                    else if (keywords.Count > 0)
                    {
                        MethodInfo mi = methods.FirstOrDefault(m => m.Name.StartsWith("get_") && m.Name.Remove(0, 4) == k);
                        if (mi != null && mi.ReturnType != null)
                        {
                            methods = BuildIntellisense(mi.ReturnType);
                        }
                        else
                        {
                            methods = null;
                        }
                    }
                    else
                    {
                        return methods.Where(m => m.Name == k).Select(mi => mi.GetSignature(false));
                    }
                }

                if (methods == null)
                {
                    return null;
                }
            }

            return new string[0];
        }

        private IEnumerable<MethodInfo> BuildPlatformIntellisense()
        {
            return Enumerable.Empty<MethodInfo>();
        }

        /// <summary>
        /// Lists public instance methods, including get_/set_ property accessors. For interfaces,
        /// GetMethods omits inherited interface members, so the base interfaces are added
        /// recursively and the combined list is sorted by name.
        /// </summary>
        private IEnumerable<MethodInfo> BuildIntellisense(Type type)
        {
            var methods = type.GetMethods(BindingFlags.Public | BindingFlags.Instance);
            if (type.IsInterface)
            {
                return type.GetInterfaces().SelectMany(BuildIntellisense).Concat(methods).OrderBy(mi => mi.Name);
            }
            else
            {
                return methods;
            }
        }

        private IEnumerable<string> GetIntellisenseDisplay(IEnumerable<MethodInfo> methods)
        {
            // Strips the accessor prefix so a property shows once, then merges overloads with
            // Distinct and sorts. For get_Name, set_Name, Save, Save the result is Name, Save.
            return methods.Select(mi => mi.Name.StartsWith("get_") || mi.Name.StartsWith("set_") ? mi.Name.Remove(0, 4) : mi.Name).Distinct().OrderBy(s => s);
        }

        private IEnumerable<string> GetIntellisenseDisplayMethods(IEnumerable<MethodInfo> methods)
        {
            return methods.Select(mi => mi.Name.StartsWith("get_") || mi.Name.StartsWith("set_") ? mi.Name.Remove(0, 4) : mi.Name).Distinct().OrderBy(s => s);
        }

        /// <summary>
        /// Runs before a character is inserted. While the completion list is open, typing a
        /// non-alphanumeric character such as ".", "(" or a space first commits the selected entry,
        /// and the typed character follows it.
        /// </summary>
        private void textArea_TextEntering(object sender, System.Windows.Input.TextCompositionEventArgs e)
        {
            if (e.Text.Length > 0 && _completionWindow != null)
            {
                if (!char.IsLetterOrDigit(e.Text[0]))
                {
                    _completionWindow.CompletionList.RequestInsertion(e);
                }
            }
        }
        #endregion
    }
}
