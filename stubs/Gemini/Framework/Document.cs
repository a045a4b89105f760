// Stand-in for Gemini's Document, Tool and their contracts (Gemini.Framework): only the members
// kBuilder calls. Closing a document or hiding a tool goes through the shell.
using System;
using System.Windows.Input;
using Caliburn.Micro;
using Gemini.Framework.Services;

namespace Gemini.Framework
{
    public interface IDocument : ILayoutItem
    {
    }

    public interface ITool : ILayoutItem
    {
        PaneLocation PreferredLocation { get; }

        double PreferredWidth { get; }

        double PreferredHeight { get; }

        bool IsVisible { get; set; }
    }

    public abstract class Document : LayoutItemBase, IDocument
    {
        private ICommand _closeCommand;

        public override ICommand CloseCommand => _closeCommand ??= new RelayCommand(p => TryClose(null), p => true);
    }

    public abstract class Tool : LayoutItemBase, ITool
    {
        private ICommand _closeCommand;
        private bool _isVisible = true;

        public override ICommand CloseCommand => _closeCommand ??= new RelayCommand(p => IsVisible = false, p => true);

        public abstract PaneLocation PreferredLocation { get; }

        public Gemini.Framework.ToolBars.ToolBarDefinition ToolBarDefinition { get; protected set; }

        public virtual double PreferredWidth => 200;

        public virtual double PreferredHeight => 200;

        public bool IsVisible
        {
            get => _isVisible;
            set
            {
                _isVisible = value;
                NotifyOfPropertyChange(() => IsVisible);
            }
        }
    }

    public class RelayCommand : ICommand
    {
        private readonly Action<object> _execute;
        private readonly Predicate<object> _canExecute;

        public RelayCommand(Action<object> execute, Predicate<object> canExecute = null)
        {
            _execute = execute ?? throw new ArgumentNullException(nameof(execute));
            _canExecute = canExecute;
        }

        public event EventHandler CanExecuteChanged
        {
            add => CommandManager.RequerySuggested += value;
            remove => CommandManager.RequerySuggested -= value;
        }

        public bool CanExecute(object parameter)
        {
            return _canExecute == null || _canExecute(parameter);
        }

        public void Execute(object parameter)
        {
            _execute(parameter);
        }
    }
}

namespace Gemini.Framework.Services
{
    public enum PaneLocation
    {
        Left,
        Right,
        Bottom
    }
}
