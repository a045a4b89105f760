/*
 * Prompt that lets the user tick the apps of a domain that the external report should reference.
 * The user picks an environment, which loads the credentials saved for it, then Connect signs in
 * and lists the domains. Choosing a domain loads that domain's app schemas, with ticks preset for
 * apps the report already references, and Filter narrows the shown list. OK compares the ticks
 * with the report's references by name, adding or removing entries, while Cancel signs out. The
 * enabled and visible flags are computed from the sign-in state, so Connect and Disconnect raise
 * their change notices by hand.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Services;
using alnevan.resourcebuilder.kBuilder.Settings;
using alnevan.resourcebuilder.kBuilder.Shell;
using alnevan.resourcebuilder.kBuilder.Shell.Environment;
using alnevan.resourcebuilder.kBuilder.Core.Dynamic;
using Environment = alnevan.resourcebuilder.kBuilder.Shell.Environment.Environment;
using System.Threading;
using Caliburn.Micro;
using alnevan.galnelio.kpi;
using alnevan.galnelio.kpi.domain;
using alnevan.galnelio.kpi.domain.reports;
using alnevan.galnelio.session;
using alnevan.galnelio.domain;
using alnevan.galnelio.app;
using alnevan.galnelio.partition;
using alnevan.galnelio.reporting.external;

namespace alnevan.resourcebuilder.kBuilder.Project.Report.Reference
{
    public class DomainAppsPromptViewModel : PromptViewModel
    {
        #region Fields

        /// <summary>
        /// Hides the base field; together with the hiding IsEnabled property below, bindings made
        /// against this type see this flag, which starts true and goes false while sign-in or app
        /// loading runs.
        /// </summary>
        new bool _isEnabled = true;

        /// <summary>
        /// Full, unfiltered app list of the loaded domain. It stays null until a load finishes and
        /// is reset to null on every domain change; Filter and OK both read it.
        /// </summary>
        private IEnumerable<EditReferenceViewModel> _allReferences;
        private OwnerObservableCollection<DynamicViewModel<Domain>> _domains;
        private ObservableCollection<PartitionTreeItem> _projects;
        private UIService _uiService;

        #endregion

        #region Properties

        public Shell.Environment.Environment Environment { get; private set; }

        /// <summary>
        /// Null Domains makes the comparison false, so this is true only once sign-in has produced
        /// at least one domain.
        /// </summary>
        public bool HasVisibleItems => this.Domains?.Count > 0;

        private ShellViewModel Shell { get; init; }
        
        new public bool IsEnabled
        {
            get { return _isEnabled; }
            set
            {
                if (_isEnabled != value)
                {
                    _isEnabled = value;
                    this.NotifyOfPropertyChange(nameof(IsEnabled));
                }
            }
        }

        #region Application Environments (Domains)

        /// <summary>
        /// Remains null when the app name given to the constructor is a GUID.
        /// </summary>
        private string _appName;

        private ObservableCollection<string> _environments;
        public ObservableCollection<string> Environments
        {
            get { return _environments; }
            private set
            {
                if (_environments != value)
                {
                    _environments = value;
                    this.NotifyOfPropertyChange(nameof(Environments));
                }
            }
        }

        private OwnerObservableCollection<EditReferenceViewModel> _references;
        /// <summary>
        /// We reference the apps loaded in the selected Domain
        /// </summary>
        public OwnerObservableCollection<EditReferenceViewModel> References
        {
            get { return _references; }
            set
            {
                if (_references != value)
                {
                    _references = value;
                    this.NotifyOfPropertyChange(nameof(References));
                }
            }
        }

        public bool IsAppsVisible => string.IsNullOrEmpty(_appName);

        /// <summary>
        /// The environment, user name and password can be edited only while not signed in.
        /// </summary>
        public bool IsEnvironmentsEnabled => this.IsConnectVisible;

        private string _selectedEnvironment;
        /// <summary>
        /// The field is assigned before the credentials are loaded, because the Username and
        /// Password setters write back under SelectedEnvironment; assigning it later would store
        /// the new environment's credentials under the old one.
        /// </summary>
        public string SelectedEnvironment
        {
            get => _selectedEnvironment;
            set
            {
                _selectedEnvironment = value;
                if (!string.IsNullOrEmpty(value))
                {
                    this.Username = Settings.Settings.EnvironmentUsername(value);
                    this.Password = Settings.Settings.EnvironmentPassword(value);
                }
                this.NotifyOfPropertyChange(nameof(SelectedEnvironment));
            }
        }

        private DynamicViewModel<EnabledApp> _selectedApp;
        public DynamicViewModel<EnabledApp> SelectedApp
        {
            get { return _selectedApp; }
            set
            {
                if (_selectedApp != value)
                {
                    _selectedApp = value;
                    this.NotifyOfPropertyChange(nameof(SelectedApp));
                    this.NotifyOfPropertyChange(nameof(IsOKEnabled));
                }
            }
        }


        #endregion

        #region Username

        private string _username;

        /// <summary>
        /// Every set, the load from settings included, saves the value for the current environment,
        /// since there is no equality check.
        /// </summary>
        public string Username
        {
            get => _username;
            set
            {
                _username = value;
                Settings.Settings.EnvironmentUsername(this.SelectedEnvironment, value);
                this.NotifyOfPropertyChange(nameof(Username));
            }
        }

        public bool IsUsernameEnabled => this.IsConnectVisible;

        #endregion

        #region Password

        private byte[] _password;

        /// <summary>
        /// Arrays compare by reference, so a new array with the same bytes still counts as a change
        /// and is saved.
        /// </summary>
        public byte[] Password
        {
            get => _password;
            set
            {
                if (_password != value)
                {
                    _password = value;
                    Settings.Settings.EnvironmentPassword(this.SelectedEnvironment, value);
                    this.NotifyOfPropertyChange(nameof(Password));
                }
            }
        }

        public bool IsPasswordEnabled => this.IsConnectVisible;

        #endregion

        #region Connect/Disconnect

        /// <summary>
        /// True when there is no environment yet or it is not signed in; IsDisconnectVisible treats
        /// a missing environment as not signed in.
        /// </summary>
        public bool IsConnectVisible => this.Environment?.SignedIn != true;

        public bool IsDisconnectVisible => this.Environment?.SignedIn ?? false;

        #endregion

        #region Domains

        public bool IsDomainsEnabled => this.Environment?.SignedIn ?? false;

        public bool IsProjectsEnabled => this.SelectedDomain is not null;

        public OwnerObservableCollection<DynamicViewModel<Domain>> Domains
        {
            get => _domains;
            set
            {
                _domains = value;
                this.NotifyOfPropertyChange(nameof(Domains));
            }
        }

        DynamicViewModel<Domain> _selectedDomain;
        public DynamicViewModel<Domain> SelectedDomain
        {
            get { return _selectedDomain; }
            // Changing domain discards the loaded apps and their ticks, then reloads them; null
            // only clears. The load runs without blocking the setter; its errors still surface.
            set
            {
                _selectedDomain = value;                
                this.NotifyOfPropertyChange(nameof(SelectedDomain));
                this.NotifyOfPropertyChange(nameof(IsProjectsEnabled));
                this.NotifyOfPropertyChange(nameof(IsOKEnabled));

                // Reset apps loaded
                _allReferences = null;
                // The current collection, possibly filtered, is emptied in place rather than
                // replaced.
                References?.Clear();

                if (value is not null)
                {                    
                    this.PopulateApps();
                }
            }
        }

        #endregion

        #region Buttons    

        /// <summary>
        /// Hides the base flag. It needs a signed-in environment and a chosen domain; SelectedApp
        /// plays no part.
        /// </summary>
        new public bool IsOKEnabled => this.IsDomainsEnabled && this.SelectedDomain is not null;

        #endregion

        #region Filter

        private string _filter;

        /// <summary>
        /// Keeps apps whose Name contains the filter, ignoring case, in a new collection each time.
        /// For example, the filter "sal" keeps Sales and Wholesale, and an empty filter keeps every
        /// app, since IndexOf of an empty string is 0. Once a domain has loaded, PopulateApps shows
        /// its full list whatever Filter holds.
        /// </summary>
        public string Filter
        {
            get { return _filter; }
            set
            {
                if (_filter != value)
                {
                    _filter = value;
                    this.NotifyOfPropertyChange(nameof(Filter));

                    if (_allReferences is not null)
                    {
                        this.References = new OwnerObservableCollection<EditReferenceViewModel>(_allReferences.Where(r => r.Name.IndexOf(this.Filter, StringComparison.OrdinalIgnoreCase) >= 0));
                    }
                }
            }
        }
        #endregion

        public ExternalReportViewModel ExternalReport { get; private set; }

        #endregion

        #region Construction
        
        /// <summary>
        /// Gets the shell and the UI service from the IoC container; the environment names are
        /// copied into an observable collection for binding.
        /// </summary>
        public DomainAppsPromptViewModel(ExternalReportViewModel externalReport, string appName, IEnumerable<string> environments)
        {
            this.ExternalReport = externalReport;

            Shell = IoC.Get<ShellViewModel>();

            if (!Guid.TryParse(appName, out Guid _))
            {
                _appName = appName;
            }

            _uiService = IoC.Get<UIService>();

            // Initialize environments
            this.Environments = new ObservableCollection<string>(environments);
        }
                
        /// <summary>
        /// Goes through the SelectedEnvironment setter, so the chosen environment's saved
        /// credentials load as well. The last used environment is picked if it is still offered,
        /// else the first one, or null when the list is empty.
        /// </summary>
        protected override void OnInitialize()
        {
            var env = Settings.Settings.LastEnvironment;
            if (!string.IsNullOrEmpty(env) && this.Environments.Contains(env))
            {
                this.SelectedEnvironment = env;
            }
            else
            {
                this.SelectedEnvironment = this.Environments.FirstOrDefault();
            }

            base.OnInitialize();
        }

        /// <summary>
        /// Hides the base prompt's input area before the base view handling runs.
        /// </summary>
        protected override void OnViewLoaded(object view)
        {
            this.IsInputVisible = false;

            base.OnViewLoaded(view);
        }


        #endregion

        #region Commands

        /// <summary>
        /// Compares the ticks with the report by exact, case-sensitive name. Apps outside this
        /// domain's loaded list stay untouched. For example, with report references A and B and
        /// loaded apps A ticked, B unticked and C ticked, B is removed, C is added and A is
        /// unchanged.
        /// </summary>
        public override void OK()
        {
            base.OK();

            // Determine if any items need to be added or removed

            foreach (EditReferenceViewModel reference in _allReferences)
            {
                bool exists = ExternalReport.References.FirstOrDefault(a => a.Name == reference.Name) is not null;

                if (reference.IsReferenceSelected && !exists)
                {
                    // A new reference carries the app's name and the entity schemas loaded with
                    // it.
                    ExternalAppRef appRef = new ExternalAppRef().Name(reference.Name);
                    appRef.AppEntitySchemas(reference.AppEntitySchemas);
                    ExternalReport.References.Children.Add(new ReferenceViewModel(appRef));
                }
                else if (!reference.IsReferenceSelected && exists)
                {
                    ReferenceViewModel r = ExternalReport.References.FirstOrDefault(r => r.Name == reference.Name);
                    ExternalReport.References.Children.Remove(r);
                }
            }

            // The last environment is saved only when the prompt counts as accepted after base.OK.
            if (this.Accepted)
            {
                Settings.Settings.LastEnvironment = this.SelectedEnvironment;
            }

            
        }

        /// <summary>
        /// Only Cancel signs out; after OK the reused prompt keeps its session for the next
        /// opening.
        /// </summary>
        public override void Cancel()
        {
            base.Cancel();
            this.Disconnect();
        }

        /// <summary>
        /// Disables the prompt and shows a busy state while signing in; the finally block
        /// re-enables it even when sign-in fails or throws. Each call creates a new Environment.
        /// The last environment is saved before sign-in, so a failed attempt still records it.
        /// </summary>
        public async void Connect()
        {
            this.IsEnabled = false;

            using (_uiService.SetBusy())
            {
                try
                {
                    this.Environment = new Shell.Environment.Environment();

                    // Save last chosen envrironment on login but sign out won't reset this value
                    Settings.Settings.LastEnvironment = this.SelectedEnvironment;

                    await this.Environment.SignInAsync();
                    if (!this.Environment.SignedIn)
                    {
                        // On a failed sign-in the Domains list and the flag notices are left as
                        // they were.
                        return;
                    }

                    // Populate Domains based of signed in user
                    this.Domains = new OwnerObservableCollection<DynamicViewModel<Domain>>(this.Environment.Domains
                        .Where(d => d.Type != DomainType.Application && d.Type != DomainType.Stub)
                        .Select(d => new DynamicViewModel<Domain>(d) { IsDirty = false, ShowDisplayType = false }));

                    this.NotifyOfPropertyChange(nameof(this.IsConnectVisible));
                    this.NotifyOfPropertyChange(nameof(this.IsDisconnectVisible));
                    this.NotifyOfPropertyChange(nameof(this.IsDomainsEnabled));
                    this.NotifyOfPropertyChange(nameof(this.IsEnvironmentsEnabled));
                    this.NotifyOfPropertyChange(nameof(this.IsUsernameEnabled));
                    this.NotifyOfPropertyChange(nameof(this.IsPasswordEnabled));
                }
                finally
                {
                    this.IsEnabled = true;
                }
            }
        }

        /// <summary>
        /// Without an environment there is nothing to sign out of. Clearing SelectedDomain also
        /// drops the loaded apps, but the Domains collection stays.
        /// </summary>
        public void Disconnect()
        {
            if (this.Environment is null)
            {
                return;
            }

            this.Environment.SignOut();

            this.SelectedDomain = null;

            this.NotifyOfPropertyChange(nameof(this.IsConnectVisible));
            this.NotifyOfPropertyChange(nameof(this.IsDisconnectVisible));
            this.NotifyOfPropertyChange(nameof(this.IsDomainsEnabled));
            this.NotifyOfPropertyChange(nameof(this.IsEnvironmentsEnabled));
            this.NotifyOfPropertyChange(nameof(this.IsUsernameEnabled));
            this.NotifyOfPropertyChange(nameof(this.IsPasswordEnabled));
        }
             

        #endregion
                                
        #region Private

        /// <summary>
        /// Loads the app schemas of the selected domain through a session built from the
        /// environment's session and that domain, with no cancellation. The apps are sorted by
        /// name, and each one is ticked when the report already has a reference of that name.
        /// ToArray fixes the view models once; a lazy query would build new, unticked objects on
        /// every enumeration by Filter or OK.
        /// </summary>
        private async void PopulateApps()
        {
            if (this.SelectedDomain is null)
            {
                return;
            }

            this.IsEnabled = false;

            using (_uiService.SetBusy())
            {
                try
                {
                    // Handle reference_apps
                    var context = kpiClientContext.CreateForSession(new SessionInstance(Environment.Session, SelectedDomain.Resource, null));                    
                    List<AppEntitySchemas> domainApps = await new kpiDomainClient(context).Reports().AppSchemas(CancellationToken.None);

                    _allReferences = domainApps.OrderBy(d=>d.AppName()).Select(d =>
                    {
                        bool exists = ExternalReport.References.FirstOrDefault(a => a.Name == d.AppName()) is not null;
                        return new EditReferenceViewModel(d)
                        {
                            IsReferenceSelected = exists
                        };
                    }).ToArray();

                    References = new OwnerObservableCollection<EditReferenceViewModel>(_allReferences);

                }
                finally
                {
                    this.IsEnabled = true;
                }
            }

            await Task.Run(() => { });
        }
        #endregion
    }
}
