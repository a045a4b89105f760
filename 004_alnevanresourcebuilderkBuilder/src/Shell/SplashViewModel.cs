/*
 * Runs the startup splash screen. While active it listens for SplashEventMessage to show status
 * text and a percentage. When the view is ready, it initializes dynamic view models, then creates,
 * starts and stops an EO web engine on a worker thread. It then sets the percentage to 100, waits
 * three seconds and closes. CanCloseAsync refuses to close below 100 percent.
 */
using Caliburn.Micro;
using Gemini.Framework.Themes;
using alnevan.resourcebuilder.kBuilder.Core.Dynamic;
using alnevan.resourcebuilder.kBuilder.Helpers;
using System.ComponentModel.Composition;
using System.Threading;
using System.Threading.Tasks;

namespace alnevan.resourcebuilder.kBuilder.Shell
{
    /// <summary>
    /// NonShared gives every import a new instance, so each splash starts at zero percent.
    /// </summary>
    [Export(typeof(SplashViewModel))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public sealed class SplashViewModel : Screen, IHandle<SplashEventMessage>
    {
        private IEventAggregator _eventAggregator;

        #region PercentComplete

        /// <summary>
        /// Closing is allowed only when this equals 100, either after startup work finishes or when
        /// a message reports 100.
        /// </summary>
        public int PercentComplete
        {
            get => _percentComplete;
            set
            {
                if (_percentComplete != value)
                {
                    _percentComplete = value;
                    this.NotifyOfPropertyChange(nameof(PercentComplete));
                }
            }
        }
        private int _percentComplete;

        #endregion

        #region Text

        public string Text
        {
            get => _text;
            set
            {
                if (_text != value)
                {
                    _text = value;
                    this.NotifyOfPropertyChange(nameof(Text));
                }
            }
        }
        private string _text;

        #endregion

        #region Version

        /// <summary>
        /// Set once in the constructor, for example "Version " followed by
        /// VersionHelper.CurrentVersion.
        /// </summary>
        public string Version
        {
            get => _version;
            set
            {
                if (_version != value)
                {
                    _version = value;
                    this.NotifyOfPropertyChange(nameof(Version));
                }
            }
        }
        private string _version;

        #endregion

        #region Constructor

        [ImportingConstructor]
        public SplashViewModel(IEventAggregator eventAggregator, IThemeManager themeManager)
        {
            this.Version = "Version " + VersionHelper.CurrentVersion;
            this._eventAggregator = eventAggregator;
        }

        /// <summary>
        /// Subscribing only while active keeps a closed splash from receiving further progress
        /// messages.
        /// </summary>
        protected override Task OnActivateAsync(CancellationToken cancellationToken)
        {
            this._eventAggregator.Subscribe(this);
            return base.OnActivateAsync(cancellationToken);
        }

        protected override Task OnDeactivateAsync(bool close, CancellationToken cancellationToken)
        {
            this._eventAggregator.Unsubscribe(this);
            return base.OnDeactivateAsync(close, cancellationToken);
        }

        protected override void OnViewReady(object view)
        {
            base.OnViewReady(view);

            OnViewReady();
        }

        /// <summary>
        /// Runs the startup work in order: dynamic view model setup first, then the engine start
        /// and stop, then completion.
        /// </summary>
        private async void OnViewReady()
        {
            await DynamicViewModel.Initialize();
            // Task.Run keeps the engine start and stop off the UI thread, so the splash can still
            // redraw.
            await Task.Run(() =>
            {
                var engine = EO.WebEngine.Engine.Create("Preload");
                engine.Start();
                engine.Stop(true);
            });

            Completed();
        }

        private async void Completed()
        {
            // Set before TryClose so that CanCloseAsync allows the close.
            this.PercentComplete = 100;

            // Holds the finished splash on screen for 3000 ms before closing it.
            await Task.Delay(3000);

            this.TryClose(true);
        }

        #endregion

        public override Task<bool> CanCloseAsync(CancellationToken cancellationToken = default)
        {
            return Task.FromResult(this.PercentComplete == 100);
        }

        #region IHandle<SplashEventMessage> Members

        /// <summary>
        /// Copies both values from the message, so a message reporting 100 also allows closing.
        /// </summary>
        public void Handle(SplashEventMessage message)
        {
            this.Text = message.Text;
            this.PercentComplete = message.PercentComplete;
        }

        Task IHandle<SplashEventMessage>.HandleAsync(SplashEventMessage message, CancellationToken cancellationToken)
        {
            Handle(message);
            return Task.CompletedTask;
        }

        #endregion
    }

    /// <summary>
    /// Progress update for the splash screen, sent through the event aggregator.
    /// </summary>
    public class SplashEventMessage
    {
        public string Text { get; set; }
        public int PercentComplete { get; set; }
    }
}
