// Stand-in for Gemini's layout items (Gemini.Framework): only the members kBuilder calls.
// Items are Caliburn screens; the older synchronous lifecycle members that kBuilder overrides
// (OnInitialize, OnActivate, OnDeactivate, TryClose, CanClose) are called from the screen's own
// lifecycle. Docking does nothing.
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Caliburn.Micro;

namespace Gemini.Framework
{
    public interface ILayoutItem : IScreen
    {
        Guid Id { get; }

        string ContentId { get; }

        ICommand CloseCommand { get; }

        Uri IconSource { get; }

        bool IsSelected { get; set; }

        bool ShouldReopenOnStart { get; }
    }

    public abstract class LayoutItemBase : Screen, ILayoutItem
    {
        private readonly Guid _id = Guid.NewGuid();
        private bool _isSelected;

        public abstract ICommand CloseCommand { get; }

        public Guid Id => _id;

        public string ContentId => _id.ToString();

        private Uri _iconSource;

        public virtual Uri IconSource
        {
            get => _iconSource;
            set
            {
                _iconSource = value;
                NotifyOfPropertyChange(() => IconSource);
            }
        }

        public bool IsSelected
        {
            get => _isSelected;
            set
            {
                _isSelected = value;
                NotifyOfPropertyChange(() => IsSelected);
            }
        }

        public virtual bool ShouldReopenOnStart => false;

        protected virtual void OnInitialize()
        {
            Initialized?.Invoke(this, EventArgs.Empty);
        }

        protected virtual void OnActivate()
        {
            ActivatedSync?.Invoke(this, EventArgs.Empty);
        }

        protected virtual void OnDeactivate(bool close)
        {
            DeactivatedSync?.Invoke(this, EventArgs.Empty);
        }

        public virtual void CanClose(Action<bool> callback)
        {
            callback(true);
        }

        public virtual void TryClose(bool? dialogResult = null)
        {
            _ = base.TryCloseAsync(dialogResult);
        }

        internal event EventHandler Initialized;

        internal event EventHandler ActivatedSync;

        internal event EventHandler DeactivatedSync;

        protected override Task OnInitializeAsync(CancellationToken cancellationToken)
        {
            OnInitialize();
            return Task.CompletedTask;
        }

        protected override Task OnActivateAsync(CancellationToken cancellationToken)
        {
            OnActivate();
            return Task.CompletedTask;
        }

        protected override Task OnDeactivateAsync(bool close, CancellationToken cancellationToken)
        {
            OnDeactivate(close);
            return Task.CompletedTask;
        }

        public override Task<bool> CanCloseAsync(CancellationToken cancellationToken = default)
        {
            var result = new TaskCompletionSource<bool>();
            CanClose(result.SetResult);
            return result.Task;
        }
    }
}
