/*
 * Shows a live tree of diagnostic events from a chosen environment. Connect prompts for an
 * environment, signs in, and starts an EventingManager whose DiagnosticsProxy raises Begin and End
 * events. Disconnect detaches those handlers, stops the eventing manager and signs out. OnBegin
 * and OnEnd turn the nested stream of begin and end events into a tree, and each finished
 * top-level event is appended to Infos. The enabled-state properties derive button state from the
 * connecting flags and the eventing manager, and every step that changes them raises the matching
 * notification.
 */
using Caliburn.Micro;
using Gemini.Framework;
using alnevan.galnelio.eventing;
using alnevan.galnelio.eventing.model;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Shell.Environment;
using alnevan.environment;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading.Tasks;

namespace alnevan.resourcebuilder.kBuilder.Shell.Diagnostics
{
    /// <summary>
    /// With NonShared creation, every container lookup produces its own instance.
    /// </summary>
    [Export]
	[PartCreationPolicy(CreationPolicy.NonShared)]
	public sealed class DiagnosticsViewModel : ViewModel, IRemainOpenViewModel
    {
		/// <summary>
		/// Holds completed top-level events only; events that are still open live in the
		/// _currentData chain until their End arrives.
		/// </summary>
		public OwnerObservableCollection<EventData> Infos { get; } = new OwnerObservableCollection<EventData>();

		/// <summary>
		/// The title is fixed, and assignments are ignored.
		/// </summary>
		public override string Name
		{
			get { return "Diagnostics"; }
			set { }
		}

        /// <summary>
        /// The viewer never reports unsaved changes, so closing it does not prompt to save.
        /// </summary>
        public override bool IsDirty
        {
            get { return false; }
            set { }
        }

        public bool IsClearEnabled
        {
            get { return Infos.Count > 0; }
        }

        public bool IsConnectEnabled
        {
            // A null _eventing counts as neither connecting nor connected, so before the first
            // Connect only the local flag matters.
            get { return _isConnecting == false && _eventing?.IsConnecting != true && _eventing?.IsConnected != true ; }
        }

        private bool _isConnecting;

        public bool IsDisconnectEnabled
        {
            // With no eventing manager the null-conditional yields null, which does not equal
            // false, so Disconnect stays disabled until Connect has created one.
            get { return _eventing?.IsDisconnected == false && _isDisconnecting == false; }
        }

        private bool _isDisconnecting;

        private EventingManager _eventing;
        private DiagnosticsProxy _diagnosticsProxy;
        /// <summary>
        /// The innermost event whose Begin has arrived without its End; null means no event is
        /// open.
        /// </summary>
        private EventData _currentData;
        private EventData _selectedInfo;
        /// <summary>
        /// Set at the start of every Connect, and cleared again whenever Connect ends without a
        /// signed-in environment.
        /// </summary>
        private Environment.Environment _environment = null;

        public EventData SelectedInfo
        {
            get { return _selectedInfo; }
            set
            {
                if (_selectedInfo != value)
                {
                    _selectedInfo = value;
                    NotifyOfPropertyChange("SelectedInfo");
                }
            }
        }

        public async void Connect()
        {
            // Raising the flag first disables Connect for the whole prompt and sign-in.
            _isConnecting = true;
            NotifyOfPropertyChange("IsConnectEnabled");

            _environment = new Environment.Environment();
            try
            {
                var environments = await ViewModel.Shell.ApplicationService.GetUserEnvironments();
                var environmentViewModel = new EnvironmentPromptViewModel(environments.Select(e => e.Name).OrderBy(s => s));
                ViewModel.Shell.ShowInput(Settings.Settings.Username + " Environments", null, null, promptViewModel: environmentViewModel);
                // A declined prompt or an unsuccessful sign-in returns early. The finally block
                // still drops the environment and re-enables Connect.
                if (!environmentViewModel.Accepted) return;

                await _environment.SignInAsync();
                if (!_environment.SignedIn) return;

                // For an environment named Dev, the tab title becomes Diagnostics (Dev).
                DisplayName = Name + " (" + environmentViewModel.SelectedEnvironment + ")";
                NotifyOfPropertyChange("TitleName");

                var eventAddress = EnvironmentEndPoints.EventingUrl(environmentViewModel.SelectedEnvironment);
                // The eventing address depends on the chosen environment, and it authenticates
                // with the new session token, so sign-in has to come first.
                _eventing = new EventingManager(eventAddress, _environment.Session.SessionToken);

                _diagnosticsProxy = _eventing.GetProxy<DiagnosticsProxy>();
                // Handlers are attached before Start, so events delivered once the manager starts
                // reach the tree.
                _diagnosticsProxy.Begin += OnBegin;
                _diagnosticsProxy.End += OnEnd;
                _eventing.Start();

                NotifyOfPropertyChange("IsDisconnectEnabled");
            }
            catch
            {
                // On any failure the environment is signed out before the exception is rethrown.
                _environment.SignOut();
                throw;
            }
            finally
            {
                // Only a signed-in environment is kept once Connect finishes.
                if (!_environment.SignedIn)
                {
                    _environment = null;
                }

                _isConnecting = false;
                NotifyOfPropertyChange("IsConnectEnabled");
            }
        }

        public void Disconnect()
        {
            _isDisconnecting = true;
            NotifyOfPropertyChange("IsDisconnectEnabled");
            try
            {
                // Detaching first keeps events from landing in the tree while the connection winds
                // down.
                if (_diagnosticsProxy != null)
                {
                    _diagnosticsProxy.Begin -= OnBegin;
                    _diagnosticsProxy.End -= OnEnd;
                }
                // The null-conditional calls let Disconnect run even when Connect never ran or
                // returned early, for example when closing a tab that was never connected.
                _eventing?.Stop();
                _environment?.SignOut();
                _environment = null;
            }
            finally
            {
                // The title is restored and all three button states are refreshed even if stopping
                // or signing out throws.
                _isDisconnecting = false;
                DisplayName = Name;
                NotifyOfPropertyChange("TitleName");
                NotifyOfPropertyChange("IsConnectEnabled");
                NotifyOfPropertyChange("IsDisconnectEnabled");
            }
        }

        public void Clear()
        {
            // Only finished events are removed. An event still open in _currentData is kept and
            // joins Infos when it ends.
            Infos.Clear();
            NotifyOfPropertyChange("IsClearEnabled");
        }

        public override async void TryClose(bool? dialogResult = null)
        {
            // A close result other than true first runs Disconnect on a worker thread and then
            // requests a close with true, before the base close runs with the original result. A
            // true result goes straight to the base close.
            if (dialogResult != true)
            {
                await Task.Run(() => Disconnect());
                TryClose(true);
            }

            base.TryClose(dialogResult);
        }

        private void OnBegin(object sender, BeginEventInfo e)
        {
            // Each Begin creates a node, nests it under the currently open event if there is one,
            // and makes it the innermost open event.
            var evItem = new EventData(e);

            if (_currentData != null)
            {
                _currentData.Children.Add(evItem);
            }

            _currentData = evItem;
        }

        private void OnEnd(object sender, EventInfo e)
        {
            // An End with no open event is ignored.
            if (_currentData == null) return;
            var evItem = _currentData;
            evItem.EndInfo = e;

            // Closing an event moves up one level through ParentViewModel. For example, Begin A,
            // Begin B, End, End first closes B and leaves A open. It then closes A, whose null
            // parent sends A to Infos with B as its child.
            _currentData = (EventData)_currentData.ParentViewModel;

            if (_currentData == null)
            {
                Infos.Add(evItem);
                NotifyOfPropertyChange("IsClearEnabled");
                _currentData = null;
            }
        }

        /// <summary>
        /// One tree node per begin/end pair. BeginInfo is fixed at creation, and EndInfo stays null
        /// until the matching End arrives.
        /// </summary>
        public sealed class EventData : TreeDataBase
        {
            public EventInfo BeginInfo { get; private set; }
            public EventInfo EndInfo { get; set; }

            public EventData(EventInfo beginInfo)
            {
				BeginInfo = beginInfo;
            }
        }
    }
}
