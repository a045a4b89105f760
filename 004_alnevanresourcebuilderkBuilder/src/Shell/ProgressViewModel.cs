/*
 * Hosts a progress window that awaits an optional Runner task on initialization and then closes
 * itself. It also closes when another component publishes a ProgressEventMessage reporting 100
 * percent through the event aggregator. Closing is refused until PercentComplete reaches exactly
 * 100. Both the runner path and the message path set that value before calling TryClose. A minimum
 * display time can keep the window up after quick work, and with a progress bar shown there is a
 * one-second pause so the full bar stays visible before closing.
 */
using Caliburn.Micro;
using System;
using System.ComponentModel.Composition;
using System.Threading;
using System.Threading.Tasks;

namespace alnevan.resourcebuilder.kBuilder.Shell
{
    [Export(typeof(ProgressViewModel))]
    [System.ComponentModel.Composition.PartCreationPolicy(CreationPolicy.NonShared)]
    public sealed class ProgressViewModel : Screen, IHandle<ProgressEventMessage>
    {
        /// <summary>
        /// Supplied by the MEF importing constructor; the view model subscribes itself to it only
        /// while active.
        /// </summary>
        private IEventAggregator _eventAggregator;
        private int _percentComplete;
        private string _text;
        private bool _useProgressBar;

        /// <summary>
        /// Awaited once during initialization; when null, the window still waits out MinDuration,
        /// jumps to 100 and closes.
        /// </summary>
        public Func<Task> Runner { get; set; }

        public int PercentComplete
        {
            get => _percentComplete;
            set
            {
                if (_percentComplete != value)
                {
                    _percentComplete = value;
                    NotifyOfPropertyChange(nameof(PercentComplete));
                }
            }
        }

        public string Text
        {
            get => _text;
            set
            {
                if (_text != value)
                {
                    _text = value;
                    NotifyOfPropertyChange(nameof(Text));
                }
            }
        }

        /// <summary>
        /// Minimum milliseconds the window stays open, counted from the start of OnInitialize; zero
        /// or negative values add no wait.
        /// </summary>
        public int MinDuration
        {
            get;
            set;
        }

        public bool UseProgressBar
        {
            get => _useProgressBar;
            set
            {
                if (_useProgressBar != value)
                {
                    _useProgressBar = value;
                    NotifyOfPropertyChange(nameof(UseProgressBar));
                }
            }
        }

        [System.ComponentModel.Composition.ImportingConstructor]
        public ProgressViewModel(IEventAggregator eventAggregator)
        {
            this._eventAggregator = eventAggregator;
        }

        protected override Task OnInitializeAsync(CancellationToken cancellationToken)
        {
            // OnInitialize is async void and not awaited, so initialization reports completion at
            // once while the runner keeps going in the background.
            OnInitialize();
            return Task.CompletedTask;
        }

        private async void OnInitialize()
        {
            DateTime time = DateTime.Now; 
            
            try
            {
                // A null Runner becomes an already-completed task, so the await passes straight
                // through.
                await (Runner?.Invoke() ?? Task.CompletedTask);
            }
            catch
            {
                // Reaching 100 is what makes CanCloseAsync allow closing, so it has to come before
                // TryClose on the failure path too.
                PercentComplete = 100;

                if (UseProgressBar)
                {
                    await Task.Delay(1000);
                }

                Execute.BeginOnUIThread(() =>
                {
                    this.TryClose();
                });

                // No caller awaits OnInitialize, so this rethrow does not surface through the task
                // returned by OnInitializeAsync.
                throw;
            }
            
            // Example: MinDuration 500 and a run of 120.7 ms gives 500 - 120 = 380 ms of extra
            // delay, since the cast truncates the fraction.
            double elapsedMs = DateTime.Now.Subtract(time).TotalMilliseconds;
            if (elapsedMs < MinDuration)
            {
                await Task.Delay(MinDuration - (int)elapsedMs);
            }

            PercentComplete = 100;

            // The one-second pause keeps the full bar visible; without a bar the window closes
            // right away.
            if (UseProgressBar)
            {
                await Task.Delay(1000);
            }

            Execute.BeginOnUIThread(() =>
            {
                this.TryClose();
            });
        }

        protected override Task OnActivateAsync(CancellationToken cancellationToken)
        {
            // Progress messages are received only between activation and deactivation, which keep
            // the subscription paired.
            this._eventAggregator.Subscribe(this);
            return base.OnActivateAsync(cancellationToken);
        }

        protected override Task OnDeactivateAsync(bool close, CancellationToken cancellationToken)
        {
            this._eventAggregator.Unsubscribe(this);
            return base.OnDeactivateAsync(close, cancellationToken);
        }

        public override Task<bool> CanCloseAsync(CancellationToken cancellationToken = default)
        {
            // Any close request before exactly 100 is refused; for example, at 99 the window stays
            // open.
            return Task.FromResult(this.PercentComplete == 100);
        }

        Task IHandle<ProgressEventMessage>.HandleAsync(ProgressEventMessage message, CancellationToken cancellationToken)
        {
            Handle(message);
            return Task.CompletedTask;
        }

        /// <summary>
        /// Copies text and percentage from each message; a message reporting exactly 100 closes the
        /// window itself, after the bar pause when a bar is shown.
        /// </summary>
        public async void Handle(ProgressEventMessage message)
        {
            Text = message.Text;
            PercentComplete = message.PercentComplete;

            if (message.PercentComplete == 100)
            {
                if (UseProgressBar)
                {
                    await Task.Delay(1000);
                }

                this.TryClose();
            }
        }
    }
}
