// Stand-in for Gemini's built-in tools and services (error list, output, themes, settings, undo/redo,
// toolbox, status bar, information bar): only the members kBuilder calls. They keep their items and
// text for kBuilder's code; nothing is drawn.
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Text;
using System.Windows;
using Caliburn.Micro;
using Gemini.Framework;
using Gemini.Framework.Services;

namespace Gemini.Modules.ErrorList
{
    public enum ErrorListItemType
    {
        Error,
        Warning,
        Message
    }

    public class ErrorListItem : PropertyChangedBase
    {
        public ErrorListItem()
        {
        }

        public ErrorListItem(ErrorListItemType itemType, int number, string description, string path = null, int? line = null, int? column = null)
        {
            ItemType = itemType;
            Number = number;
            Description = description;
            Path = path;
            Line = line;
            Column = column;
        }

        public ErrorListItemType ItemType { get; set; }

        public int Number { get; set; }

        public string Description { get; set; }

        public string Path { get; set; }

        public int? Line { get; set; }

        public int? Column { get; set; }

        public System.Action OnClick { get; set; }
    }

    public class ErrorListChanged
    {
        public bool ShowErrors { get; set; }

        public bool ShowWarnings { get; set; }

        public bool ShowMessages { get; set; }
    }

    public interface IErrorList : ITool
    {
        BindableCollection<ErrorListItem> Items { get; }

        bool ShowErrors { get; set; }

        bool ShowWarnings { get; set; }

        bool ShowMessages { get; set; }

        void AddItem(ErrorListItemType itemType, string description, string path = null, int? line = null, int? column = null, System.Action onClick = null);
    }

    [Export(typeof(IErrorList))]
    public class ErrorListViewModel : Tool, IErrorList
    {
        private readonly IEventAggregator _eventAggregator;
        private bool _showErrors = true;
        private bool _showWarnings = true;
        private bool _showMessages = true;

        [ImportingConstructor]
        public ErrorListViewModel(IEventAggregator eventAggregator)
        {
            DisplayName = "Error List";
            _eventAggregator = eventAggregator;
        }

        public override PaneLocation PreferredLocation => PaneLocation.Bottom;

        public BindableCollection<ErrorListItem> Items { get; } = new BindableCollection<ErrorListItem>();

        public bool ShowErrors
        {
            get => _showErrors;
            set => SetFilter(ref _showErrors, value);
        }

        public bool ShowWarnings
        {
            get => _showWarnings;
            set => SetFilter(ref _showWarnings, value);
        }

        public bool ShowMessages
        {
            get => _showMessages;
            set => SetFilter(ref _showMessages, value);
        }

        public void AddItem(ErrorListItemType itemType, string description, string path = null, int? line = null, int? column = null, System.Action onClick = null)
        {
            Items.Add(new ErrorListItem(itemType, Items.Count + 1, description, path, line, column) { OnClick = onClick });
        }

        private void SetFilter(ref bool field, bool value)
        {
            if (field != value)
            {
                field = value;
                _eventAggregator.PublishOnCurrentThreadAsync(new ErrorListChanged { ShowErrors = _showErrors, ShowWarnings = _showWarnings, ShowMessages = _showMessages });
            }
        }
    }
}

namespace Gemini.Modules.ErrorList.Messages
{
    internal static class NamespaceMarker
    {
    }
}

namespace Gemini.Modules.Output
{
    public interface IOutput : ITool
    {
        bool SuspendUpdate { get; set; }

        string Text { get; }

        void AppendLine(string text);

        void Append(string text);

        void Clear();
    }

    [Export(typeof(IOutput))]
    public class OutputViewModel : Tool, IOutput
    {
        private readonly StringBuilder _text = new StringBuilder();
        private bool _suspendUpdate;

        public OutputViewModel()
        {
            DisplayName = "Output";
        }

        public override PaneLocation PreferredLocation => PaneLocation.Bottom;

        public bool SuspendUpdate
        {
            get => _suspendUpdate;
            set
            {
                _suspendUpdate = value;
                if (!value)
                {
                    NotifyOfPropertyChange(() => Text);
                }
            }
        }

        public string Text => _text.ToString();

        public void AppendLine(string text)
        {
            Append(text + Environment.NewLine);
        }

        public void Append(string text)
        {
            _text.Append(text);
            if (!SuspendUpdate)
            {
                NotifyOfPropertyChange(() => Text);
            }
        }

        public void Clear()
        {
            _text.Clear();
            NotifyOfPropertyChange(() => Text);
        }
    }
}

namespace Gemini.Modules.Output.Views
{
    internal static class NamespaceMarker
    {
    }
}

namespace Gemini.Modules.Output.Pads
{
    internal static class NamespaceMarker
    {
    }
}

namespace Gemini.Framework.Themes
{
    public interface ITheme
    {
        string Name { get; }

        bool IsDefault { get; }

        IEnumerable<Uri> ApplicationResources { get; }

        IEnumerable<Uri> MainWindowResources { get; }
    }

    public interface IThemeManager
    {
        event EventHandler CurrentThemeChanged;

        List<ITheme> Themes { get; }

        ITheme CurrentTheme { get; }

        bool SetCurrentTheme(string name);
    }

    /// <summary>
    /// Applies, when made, the theme saved as the setting "CurrentTheme", else the one marked
    /// default; a theme's dictionaries replace the previous theme's among the application's.
    /// </summary>
    [Export(typeof(IThemeManager))]
    public class ThemeManager : IThemeManager
    {
        private readonly List<ResourceDictionary> _applied = new List<ResourceDictionary>();
        private ITheme _currentTheme;

        [ImportingConstructor]
        public ThemeManager([ImportMany] ITheme[] themes, [ImportMany] Gemini.Modules.Settings.ISettingsService[] settings)
        {
            Themes = themes.ToList();
            var saved = settings.Select(s => s.GetSetting<string>("CurrentTheme", null)).FirstOrDefault();
            if (!SetCurrentTheme(saved))
            {
                SetCurrentTheme(Themes.FirstOrDefault(t => t.IsDefault)?.Name);
            }
        }

        public event EventHandler CurrentThemeChanged;

        public List<ITheme> Themes { get; }

        public ITheme CurrentTheme => _currentTheme;

        public bool SetCurrentTheme(string name)
        {
            var theme = Themes.FirstOrDefault(t => t.Name == name);
            if (theme == null || theme == _currentTheme)
            {
                return false;
            }
            _currentTheme = theme;
            if (Application.Current != null)
            {
                var dictionaries = Application.Current.Resources.MergedDictionaries;
                _applied.ForEach(d => dictionaries.Remove(d));
                _applied.Clear();
                foreach (var uri in theme.ApplicationResources)
                {
                    try
                    {
                        var dictionary = new ResourceDictionary { Source = uri };
                        dictionaries.Add(dictionary);
                        _applied.Add(dictionary);
                    }
                    catch (System.IO.IOException)
                    {
                        // A theme dictionary that is not shipped (AvalonDock's) is left out.
                    }
                }
            }
            CurrentThemeChanged?.Invoke(this, EventArgs.Empty);
            return true;
        }
    }
}

namespace Gemini.Modules.Settings
{
    public interface ISettingsEditor
    {
        string SettingsPageName { get; }

        string SettingsPagePath { get; }

        void ApplyChanges();
    }

    /// <summary>
    /// Every class that implements it is exported under it too (kBuilder's SettingsService), so
    /// the theme manager reads the saved theme from it.
    /// </summary>
    [InheritedExport]
    public interface ISettingsService
    {
        T GetSetting<T>(string name, T defaultValue);

        void SetSetting<T>(string name, T value);
    }
}

namespace Gemini.Modules.Settings.ViewModels
{
    using Gemini.Modules.Settings;

    [Export(typeof(SettingsViewModel))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class SettingsViewModel : Screen
    {
        [ImportingConstructor]
        public SettingsViewModel([ImportMany] ISettingsEditor[] editors)
        {
            DisplayName = "Options";
            Editors = editors.OrderBy(e => e.SettingsPagePath).ThenBy(e => e.SettingsPageName).ToList();
        }

        public IList<ISettingsEditor> Editors { get; }

        public void SaveChanges()
        {
            foreach (var editor in Editors)
            {
                editor.ApplyChanges();
            }
            _ = TryCloseAsync(true);
        }
    }
}

namespace Gemini.Modules.UndoRedo
{
    public interface IUndoableAction
    {
        string Name { get; }

        void Execute();

        void Undo();
    }

    public interface IUndoRedoManager
    {
        IObservableCollection<IUndoableAction> ActionStack { get; }

        void ExecuteAction(IUndoableAction action);

        void Undo(int actionCount);

        void Redo(int actionCount);
    }
}

namespace Gemini.Modules.UndoRedo.Services
{
    using Gemini.Modules.UndoRedo;

    public class UndoRedoManager : IUndoRedoManager
    {
        private int _undoCount;

        public IObservableCollection<IUndoableAction> ActionStack { get; } = new BindableCollection<IUndoableAction>();

        public void ExecuteAction(IUndoableAction action)
        {
            while (ActionStack.Count > _undoCount)
            {
                ActionStack.RemoveAt(ActionStack.Count - 1);
            }
            action.Execute();
            ActionStack.Add(action);
            _undoCount = ActionStack.Count;
        }

        public void Undo(int actionCount)
        {
            for (var i = 0; i < actionCount && _undoCount > 0; i++)
            {
                ActionStack[--_undoCount].Undo();
            }
        }

        public void Redo(int actionCount)
        {
            for (var i = 0; i < actionCount && _undoCount < ActionStack.Count; i++)
            {
                ActionStack[_undoCount++].Execute();
            }
        }
    }
}

namespace Gemini.Modules.Toolbox
{
    public interface IToolbox : ITool
    {
    }

    [Export(typeof(IToolbox))]
    public class ToolboxViewModel : Tool, IToolbox
    {
        public ToolboxViewModel()
        {
            DisplayName = "Toolbox";
        }

        public override PaneLocation PreferredLocation => PaneLocation.Left;
    }
}

namespace Gemini.Modules.StatusBar
{
    internal static class NamespaceMarker
    {
    }
}

namespace Gemini.Modules.InformationBar
{
    public interface IInformationBar
    {
    }
}

namespace Gemini.Modules.ToolBars.Models
{
    internal static class NamespaceMarker
    {
    }
}

namespace Gemini.Modules.MainWindow
{
    internal static class NamespaceMarker
    {
    }
}

namespace Gemini.Framework.MetadataReview
{
    internal static class NamespaceMarker
    {
    }
}

namespace Gemini.Framework.WindowManagement
{
    internal static class NamespaceMarker
    {
    }
}

namespace Gemini.Framework.Results
{
    internal static class NamespaceMarker
    {
    }
}

namespace Gemini.Framework.Threading
{
    using System.Threading.Tasks;

    public static class TaskUtility
    {
        public static readonly Task<bool> Completed = Task.FromResult(true);
    }
}
