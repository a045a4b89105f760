/*
 * A TextEditor for SQL with line numbers, two-space soft tabs, theme-dependent syntax highlighting
 * and a find-and-replace workflow. Ctrl+F opens a find dialog through ShellViewModel and stores
 * its options in fields shared with F3 and Shift+F3, which repeat the last search forward or
 * backward. _lastFindIndex is the cursor shared by Find and Replace: each match moves it past the
 * match, and each miss resets it. Highlighting is reloaded when the DataContext or the theme
 * changes, and the theme subscription exists only between Loaded and Unloaded.
 */
using Caliburn.Micro;
using Gemini.Framework;
using Gemini.Framework.Themes;
using Gemini.Modules.ErrorList;
using ICSharpCode.AvalonEdit;
using ICSharpCode.AvalonEdit.CodeCompletion;
using ICSharpCode.AvalonEdit.Document;
using ICSharpCode.AvalonEdit.Highlighting;
using ICSharpCode.AvalonEdit.Highlighting.Xshd;
using alnevan.resourcebuilder.kBuilder.Project.App.Script.Find;
using alnevan.resourcebuilder.kBuilder.Properties;
using alnevan.resourcebuilder.kBuilder.Shell;
using MahApps.Metro.IconPacks;
using System;
using System.ComponentModel;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Xml;

namespace alnevan.resourcebuilder.kBuilder.Controls;

public class SqlEditor : TextEditor
{
	/// <summary>
	/// Matches only strings made entirely of ASCII letters and underscores.
	/// </summary>
	private readonly Regex _validKeyword = new Regex("^[a-zA-Z_]+$");

	private string _lastFindText;

	private string _lastReplaceText;

	private bool _replaceMode;

	private bool _matchCase;

	private bool _replaceAll;

	/// <summary>
	/// The offset where the next forward search starts. It is -1 after a Find miss, which makes the
	/// next search wrap to the document edge.
	/// </summary>
	private int _lastFindIndex;

	/// <summary>
	/// Makes sure the F3 bindings are added only once.
	/// </summary>
	private bool _f3Bound;

	private IErrorList _errorList;

	private readonly ToolTip _toolTip;

	private CompletionWindow _currentCompletionWindow;

	public SqlEditor()
	{
		_toolTip = new ToolTip();
		// In the designer the IoC lookup is skipped and _errorList stays null.
		if (!DesignerProperties.GetIsInDesignMode(this))
		{
			_errorList = IoC.Get<IErrorList>();
		}
		base.ShowLineNumbers = true;
		base.Options = new TextEditorOptions
		{
			ConvertTabsToSpaces = true,
			IndentationSize = 2,
			EnableEmailHyperlinks = false,
			EnableHyperlinks = false
		};
		KeyGesture keyGesture = new KeyGesture(Key.F, ModifierKeys.Control);
		base.InputBindings.Add(new InputBinding(new RelayCommand(delegate
		{
			Find();
		}), keyGesture));
		base.MouseMove += OnMouseHoverStopped;
		base.DataContextChanged += SqlEditor_DataContextChanged;
		base.Loaded += OnLoaded;
		base.Unloaded += OnUnloaded;
	}

	private void OnLoaded(object sender, RoutedEventArgs e)
	{
		if (!DesignerProperties.GetIsInDesignMode(this))
		{
			IoC.Get<IThemeManager>().CurrentThemeChanged += SqlEditor_CurrentThemeChanged;
		}
	}

	private void OnMouseHoverStopped(object sender, MouseEventArgs e)
	{
		_toolTip.IsOpen = false;
	}

	private void OnUnloaded(object sender, RoutedEventArgs e)
	{
		if (!DesignerProperties.GetIsInDesignMode(this))
		{
			IoC.Get<IThemeManager>().CurrentThemeChanged -= SqlEditor_CurrentThemeChanged;
		}
	}

	private void Find()
	{
		FindViewModel findViewModel = new FindViewModel();
		findViewModel.Text = base.TextArea.Selection.GetText();
		string text = IoC.Get<ShellViewModel>().ShowInput("Find", null, null, null, findViewModel);
		// A cancelled dialog returns null, and the stored search state is left unchanged.
		if (text == null)
		{
			return;
		}
		// Bound lazily, so F3 and Shift+F3 do nothing before the first completed search.
		if (!_f3Bound)
		{
			base.InputBindings.Add(new InputBinding(new RelayCommand(delegate
			{
				if (_replaceMode)
				{
					if (!_replaceAll)
					{
						// If the selection is not the last replacement, the user has moved, so the
						// search restarts at the caret. Otherwise it continues after the previous
						// replacement.
						if (base.TextArea.Selection.GetText() != _lastReplaceText)
						{
							_lastFindIndex = base.CaretOffset;
						}
						Replace(_lastFindText, _lastReplaceText, false);
					}
				}
				else
				{
					if (base.TextArea.Selection.GetText() != _lastFindText)
					{
						_lastFindIndex = base.CaretOffset;
					}
					this.Find(_lastFindText);
				}
			}), new KeyGesture(Key.F3)));
			base.InputBindings.Add(new InputBinding(new RelayCommand(delegate
			{
				if (!_replaceMode)
				{
					// If the selection is not the last match, the index is set to caret plus query
					// length, so reverseStart in Find becomes caret minus 1.
					if (!string.Equals(base.TextArea.Selection.GetText(), _lastFindText, _matchCase ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase))
					{
						_lastFindIndex = base.CaretOffset + _lastFindText.Length;
					}
					this.Find(_lastFindText, reverse: true);
				}
			}), new KeyGesture(Key.F3, ModifierKeys.Shift)));
			_f3Bound = true;
		}
		// Each new dialog search starts at the caret.
		_lastFindIndex = base.CaretOffset;
		_lastFindText = text;
		_lastReplaceText = findViewModel.ReplaceText ?? string.Empty;
		_replaceMode = findViewModel.ReplaceMode;
		_matchCase = findViewModel.MatchCase;
		_replaceAll = findViewModel.IsReplaceAll;
		if (_replaceMode)
		{
			if (findViewModel.IsReplaceAll)
			{
				if (IoC.Get<ShellViewModel>().ShowQuestion("Replace", "All occurances will be replaced. Are you sure?"))
				{
					// Replace all matches ordinally and follows MatchCase.
					base.Text = base.Text.Replace(_lastFindText, _lastReplaceText, _matchCase ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase);
				}
			}
			else
			{
				Replace(_lastFindText, _lastReplaceText, false);
			}
		}
		else
		{
			this.Find(text);
		}
	}

	public void Find(string searchQuery, bool reverse = false)
	{
		// An empty query only resets the index, to 0 forward or to the last character backward.
		if (string.IsNullOrEmpty(searchQuery))
		{
			if (!reverse)
			{
				_lastFindIndex = 0;
			}
			else
			{
				_lastFindIndex = base.Text.Length - 1;
			}
			return;
		}
		string text = base.Text;
		if (string.IsNullOrEmpty(text))
		{
			if (!reverse)
			{
				_lastFindIndex = 0;
			}
			else
			{
				_lastFindIndex = base.Text.Length - 1;
			}
		}
		else
		{
			// After a miss the search wraps. Forward restarts at 0; backward uses text length plus
			// query length, so reverseStart becomes the last character.
			if (_lastFindIndex < 0)
			{
				if (!reverse)
				{
					_lastFindIndex = 0;
				}
				else
				{
					_lastFindIndex = text.Length + searchQuery.Length;
				}
			}
			// After a match of "id" at 10 the index is 12, so reverseStart is 12-2-1=9 and the
			// backward search skips the current match.
			int reverseStart = _lastFindIndex - searchQuery.Length - 1;
			int num;
			if (_matchCase)
			{
				num = ((!reverse) ? text.IndexOf(searchQuery, _lastFindIndex) : ((reverseStart < 0) ? (-1) : text.LastIndexOf(searchQuery, reverseStart)));
			}
			else if (!reverse)
			{
				num = text.IndexOf(searchQuery, _lastFindIndex, StringComparison.OrdinalIgnoreCase);
			}
			else
			{
				num = ((reverseStart < 0) ? (-1) : text.LastIndexOf(searchQuery, reverseStart, StringComparison.OrdinalIgnoreCase));
			}
			if (num != -1)
			{
				Select(num, searchQuery.Length);
				DocumentLine lineByOffset = base.TextArea.Document.GetLineByOffset(num);
				ScrollTo(lineByOffset.LineNumber, base.TextArea.Caret.Location.Column);
				// Moving past the match lets the next F3 find the following occurrence.
				_lastFindIndex = num + searchQuery.Length;
			}
			else
			{
				// The -1 makes the next call wrap, as handled above.
				_lastFindIndex = -1;
				if (!reverse)
				{
					IoC.Get<ShellViewModel>().ShowMessage("Find Complete", "Find reached the end of the SQL.", PackIconMaterialDesignKind.None, null);
				}
				else
				{
					IoC.Get<ShellViewModel>().ShowMessage("Find Complete", "Find reached the beginning of the SQL.", PackIconMaterialDesignKind.None, null);
				}
			}
		}
	}

	/// <summary>
	/// Replaces only the first match, found either inside the current selection or from
	/// _lastFindIndex onward. On success, _lastFindIndex moves past the replacement.
	/// </summary>
	public void Replace(string s, string replacement, bool selectedOnly)
	{
		int num = -1;
		if (selectedOnly)
		{
			// Limits the search to the selected range.
			num = ((!_matchCase) ? base.Text.IndexOf(s, base.SelectionStart, base.SelectionLength, StringComparison.OrdinalIgnoreCase) : base.Text.IndexOf(s, base.SelectionStart, base.SelectionLength));
		}
		else if (_matchCase)
		{
			num = base.Text.IndexOf(s, _lastFindIndex);
		}
		else
		{
			num = base.Text.IndexOf(s, _lastFindIndex, StringComparison.OrdinalIgnoreCase);
		}
		if (num != -1)
		{
			base.Document.Replace(num, s.Length, replacement);
			Select(num, replacement.Length);
			_lastFindIndex = num + replacement.Length;
			DocumentLine lineByOffset = base.TextArea.Document.GetLineByOffset(num);
			ScrollTo(lineByOffset.LineNumber, base.TextArea.Caret.Location.Column);
			return;
		}
		// After a miss the index returns to 0, so the next F3 starts at the top. The caret also
		// moves to 0 if the text still contains a case-sensitive match.
		_lastFindIndex = 0;
		if (base.Text.IndexOf(s, _lastFindIndex) != -1)
		{
			base.CaretOffset = 0;
		}
		IoC.Get<ShellViewModel>().ShowMessage("Find Complete", "Find reached the end of the SQL.", PackIconMaterialDesignKind.None, null);
	}

	/// <summary>
	/// Takes a 1-based line number and selects that line's text without its line break.
	/// </summary>
	public void SelectLine(int line)
	{
		DocumentLine lineByNumber = base.Document.GetLineByNumber(line);
		Select(lineByNumber.Offset, lineByNumber.Length);
	}

	private void SqlEditor_CurrentThemeChanged(object sender, EventArgs e)
	{
		UpdateHighlight();
	}

	private void SqlEditor_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
	{
		UpdateHighlight();
	}

	private void UpdateHighlight()
	{
		byte[] definitionBytes;
		// Only a theme named "Dark" uses the dark definition; any other theme uses the light one.
		if (IoC.Get<IThemeManager>().CurrentTheme.Name == "Dark")
		{
			definitionBytes = Properties.Resources.SQL_Dark;
		}
		else
		{
			definitionBytes = Properties.Resources.SQL_Light;
		}
		// The XSHD definition is parsed again from the resource bytes on every call, and the
		// result is assigned as a new highlighting definition.
		using (MemoryStream input = new MemoryStream(definitionBytes))
		{
			using XmlReader reader = XmlReader.Create(input);
			IHighlightingDefinition syntaxHighlighting = HighlightingLoader.Load(reader, HighlightingManager.Instance);
			base.SyntaxHighlighting = syntaxHighlighting;
		}
	}

	private void OnFind(object o)
	{
		Find();
	}
}
