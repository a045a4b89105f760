/*
 * A sign-in and selection prompt that walks the user from an environment to a domain, a project,
 * optionally an app, and an app list. Choosing an environment loads its stored username and
 * password. Connect signs in and fills Domains. Each selection setter then triggers the next load:
 * a domain loads the project tree, a project loads apps and app lists, and an app reloads app
 * lists. All loaders build controllers from the shared Environment session and SelectedDomain, so
 * they depend on a successful Connect, and the enabled/visible flags are derived from these
 * selections.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Caliburn.Micro;
using alnevan.galnelio.app;
using alnevan.galnelio.applist;
using alnevan.galnelio.common;
using alnevan.galnelio.controller;
using alnevan.galnelio.data;
using alnevan.galnelio.domain;
using alnevan.galnelio.partition;
using alnevan.galnelio.session;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Core.Dynamic;
using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.resourcebuilder.kBuilder.Services;
using alnevan.resourcebuilder.kBuilder.Settings;
using alnevan.resourcebuilder.kBuilder.Utilities;

namespace alnevan.resourcebuilder.kBuilder.Shell.Environment
{
    public class ProjectPromptViewModel : PromptViewModel
    {
        /// <summary>
        /// Label shown in the environment list, while settings store the value under Production;
        /// every settings read or write maps between the two with the same ternary. For example,
        /// picking "PRODUCTION (COMMERCIAL)" loads and saves credentials under "PRODUCTION".
        /// </summary>
        private const string ProductionEnvironment = "PRODUCTION (COMMERCIAL)";
        private const string Production = "PRODUCTION";
        private OwnerObservableCollection<DynamicViewModel<Domain>> _domains;
        private bool _isEnabled = true;
        private ObservableCollection<PartitionTreeItem> _projects;
        private UIService _uiService;
        private string _appName;
        private ObservableCollection<string> _environments;
        private ObservableCollection<DynamicViewModel<EnabledApp>> _apps;
        private ObservableCollection<DynamicViewModel<AppList>> _appLists;
        private string _selectedEnvironment;
        private DynamicViewModel<EnabledApp> _selectedApp;
        private DynamicViewModel<AppList> _selectedAppList;
        private string _username;
        private byte[] _password;
        private DynamicViewModel<Domain> _selectedDomain;
        private PartitionTreeItem _selectedProject;

        /// <summary>
        /// Null until the first Connect, and replaced by a new instance on each Connect; its
        /// Session backs every controller created by the loaders below.
        /// </summary>
        public Environment Environment { get; private set; }

        private ShellViewModel Shell { get; init; }

        /// <summary>
        /// Cleared at the start of each connect or load and restored in its finally block, so it
        /// stays false for as long as an await is pending.
        /// </summary>
        public bool IsEnabled
        {
            get { return _isEnabled; }
            set
            {
                if (_isEnabled != value)
                {
                    _isEnabled = value;
                    NotifyOfPropertyChange(nameof(IsEnabled));
                }
            }
        }

        public ObservableCollection<string> Environments
        {
            get { return _environments; }
            private set
            {
                if (_environments != value)
                {
                    _environments = value;
                    NotifyOfPropertyChange(nameof(Environments));
                }
            }
        }

        /// <summary>
        /// The reload creates new wrapper objects, so the previous selection is matched again by
        /// resource name. If no app matches, SelectedApp becomes null and its setter clears
        /// AppLists; a match is a new reference, so the setter runs and reloads the app lists.
        /// </summary>
        public ObservableCollection<DynamicViewModel<EnabledApp>> Apps
        {
            get { return _apps; }
            set
            {
                if (_apps != value)
                {
                    var selectedApp = SelectedApp;
                    _apps = value;
                    NotifyOfPropertyChange(nameof(Apps));
                    NotifyOfPropertyChange(nameof(IsAppListsVisible));
                    NotifyOfPropertyChange(nameof(IsOKEnabled));
                    if (selectedApp is not null && value is not null)
                    {
                        SelectedApp = value.FirstOrDefault(a => a.Resource.Name == selectedApp.Resource.Name);
                    }
                }
            }
        }

        /// <summary>
        /// The app picker is offered only when no app name was fixed at construction; a GUID
        /// argument leaves _appName null, so the picker shows.
        /// </summary>
        public bool IsAppsVisible
        {
            get { return string.IsNullOrEmpty(_appName); }
        }

        public ObservableCollection<DynamicViewModel<AppList>> AppLists
        {
            get { return _appLists; }
            set
            {
                if (_appLists != value)
                {
                    var selectedAppList = SelectedAppList;
                    _appLists = value;
                    NotifyOfPropertyChange(nameof(AppLists));
                    NotifyOfPropertyChange(nameof(IsAppListsVisible));
                    NotifyOfPropertyChange(nameof(IsOKEnabled));
                    if (selectedAppList is not null && value is not null)
                    {
                        // Selection is restored by record id, not by reference, because each
                        // reload builds new wrappers.
                        SelectedAppList = value.FirstOrDefault(al => ((RecordKey)al.Resource.Key).Id == ((RecordKey)selectedAppList.Resource.Key).Id);
                    }
                }
            }
        }

        public bool IsEnvironmentsEnabled
        {
            get { return IsConnectVisible; }
        }

        public string SelectedEnvironment
        {
            get { return _selectedEnvironment; }
            // There is no equality check, so reassigning the same environment reloads its
            // credentials. The field is set before Username and Password, so their setters write
            // back under the newly selected environment.
            set
            {
                _selectedEnvironment = value;
                if (!string.IsNullOrEmpty(value))
                {
                    Username = Settings.Settings.EnvironmentUsername(value == ProductionEnvironment ? Production : value);
                    Password = Settings.Settings.EnvironmentPassword(value == ProductionEnvironment ? Production : value);
                }
                NotifyOfPropertyChange(nameof(SelectedEnvironment));
            }
        }

        public DynamicViewModel<EnabledApp> SelectedApp
        {
            get { return _selectedApp; }
            set
            {
                if (_selectedApp != value)
                {
                    _selectedApp = value;
                    NotifyOfPropertyChange(nameof(SelectedApp));
                    NotifyOfPropertyChange(nameof(IsOKEnabled));
                    NotifyOfPropertyChange(nameof(IsAppListsEnabled));
                    // Changing the app changes which app lists apply, so they are fetched again.
                    PopulateAppLists();
                }
            }
        }

        public DynamicViewModel<AppList> SelectedAppList
        {
            get { return _selectedAppList; }
            set
            {
                if (_selectedAppList != value)
                {
                    _selectedAppList = value;
                    NotifyOfPropertyChange(nameof(SelectedAppList));
                    NotifyOfPropertyChange(nameof(IsOKEnabled));
                }
            }
        }

        public bool IsAppListsVisible
        {
            get { return AppLists?.Any() == true; }
        }

        public string Username
        {
            get { return _username; }
            // Every assignment persists the value for the current environment, even when it is
            // unchanged.
            set
            {
                _username = value;
                Settings.Settings.EnvironmentUsername(SelectedEnvironment == ProductionEnvironment ? Production : SelectedEnvironment, value);
                NotifyOfPropertyChange(nameof(Username));
            }
        }

        public bool IsUsernameEnabled
        {
            get { return IsConnectVisible; }
        }

        public byte[] Password
        {
            get { return _password; }
            set
            {
                // Arrays are compared by reference, so a new array with identical contents is
                // still stored and persisted.
                if (_password != value)
                {
                    _password = value;
                    Settings.Settings.EnvironmentPassword(SelectedEnvironment == ProductionEnvironment ? Production : SelectedEnvironment, value);
                    NotifyOfPropertyChange(nameof(Password));
                }
            }
        }

        public bool IsPasswordEnabled
        {
            get { return IsConnectVisible; }
        }

        public bool IsConnectVisible
        {
            // True both before any Connect, when Environment is null, and after a failed or ended
            // sign-in.
            get { return Environment?.SignedIn != true; }
        }

        public bool IsDisconnectVisible
        {
            get { return Environment?.SignedIn == true; }
        }

        public bool IsDomainsEnabled
        {
            get { return Environment?.SignedIn == true; }
        }

        public bool IsProjectsEnabled
        {
            get { return SelectedDomain != null; }
        }

        public OwnerObservableCollection<DynamicViewModel<Domain>> Domains
        {
            get { return _domains; }
            set
            {
                _domains = value;
                NotifyOfPropertyChange(nameof(Domains));
            }
        }

        public DynamicViewModel<Domain> SelectedDomain
        {
            get { return _selectedDomain; }
            set
            {
                _selectedDomain = value;
                NotifyOfPropertyChange(nameof(SelectedDomain));
                NotifyOfPropertyChange(nameof(IsProjectsEnabled));

                PopulateProjects();
            }
        }

        public ObservableCollection<PartitionTreeItem> Projects
        {
            get { return _projects; }
            set
            {
                _projects = value;
                NotifyOfPropertyChange(nameof(Projects));
            }
        }

        public PartitionTreeItem SelectedProject
        {
            get { return _selectedProject; }
            set
            {
                _selectedProject = value;
                NotifyOfPropertyChange(nameof(SelectedProject));
                NotifyOfPropertyChange(nameof(IsOKEnabled));
                NotifyOfPropertyChange(nameof(IsAppsEnabled));
                NotifyOfPropertyChange(nameof(IsAppListsEnabled));

                PopulateApps();
                PopulateAppLists();
            }
        }

        public bool IsAppsEnabled
        {
            get { return IsAppsVisible && SelectedProject != null; }
        }

        public bool IsAppListsEnabled
        {
            // Requires a project and, when the app picker is shown, a chosen app; with a fixed app
            // name, a project alone is enough.
            get { return SelectedProject != null && (!IsAppsVisible || SelectedApp != null); }
        }

        public bool IsOKEnabled
        {
            // && binds tighter than ||. If app lists are loaded, one must be selected; if none are
            // loaded, a selected project is enough. For example, a project with zero app lists
            // enables OK, but three lists with none selected do not.
            get { return IsAppListsVisible && SelectedAppList != null || !IsAppListsVisible && SelectedProject != null; }
        }

        /// <summary>
        /// Read only in OnInitialize, so it must be set before the prompt initializes.
        /// </summary>
        public bool IncludeProduction { get; set; }

        /// <summary>
        /// An app name that parses as a GUID is discarded; for example, "Reports" is kept and fixes
        /// the app, while a GUID string leaves the app to be picked.
        /// </summary>
        public ProjectPromptViewModel(string appName, IEnumerable<string> environments) : base()
        {
            Shell = IoC.Get<ShellViewModel>();
            if (!Guid.TryParse(appName, out _))
            {
                _appName = appName;
            }
            _uiService = IoC.Get<UIService>();
            Environments = new ObservableCollection<string>(environments);
        }

        /// <summary>
        /// Adding the production entry replaces the list with a new alphabetically sorted
        /// collection. The last environment is then restored after mapping its stored key to the
        /// display label. If it is missing or absent from the list, the first entry is used, or
        /// null when the list is empty.
        /// </summary>
        protected override void OnInitialize()
        {
            if (IncludeProduction)
            {
                Environments.Add(ProductionEnvironment);
                Environments = new ObservableCollection<string>(Environments.OrderBy(s => s));
            }
            var lastEnvironment = Settings.Settings.LastEnvironment;
            if (lastEnvironment == Production)
            {
                lastEnvironment = ProductionEnvironment;
            }
            if (!string.IsNullOrEmpty(lastEnvironment) && Environments.Contains(lastEnvironment))
            {
                SelectedEnvironment = lastEnvironment;
            }
            else
            {
                SelectedEnvironment = Environments.FirstOrDefault();
            }

            base.OnInitialize();
        }

        protected override void OnViewLoaded(object view)
        {
            // Turns off the base prompt's input before the base handler runs.
            IsInputVisible = false;

            base.OnViewLoaded(view);
        }

        /// <summary>
        /// The last environment is saved only when the base OK actually accepted the prompt.
        /// </summary>
        public override void OK()
        {
            base.OK();

            if (Accepted)
            {
                Settings.Settings.LastEnvironment = SelectedEnvironment == ProductionEnvironment ? Production : SelectedEnvironment;
            }
        }

        /// <summary>
        /// Signs out after cancelling; Disconnect does nothing if Connect never ran.
        /// </summary>
        public override void Cancel()
        {
            base.Cancel();

            Disconnect();
        }

        /// <summary>
        /// async void, so callers cannot await it. A new Environment is created each time, and the
        /// last environment is saved before sign-in whether or not it succeeds.
        /// </summary>
        public async void Connect()
        {
            IsEnabled = false;
            using (_uiService.SetBusy())
            {
                try
                {
                    Environment = new Environment();
                    Settings.Settings.LastEnvironment = SelectedEnvironment == ProductionEnvironment ? Production : SelectedEnvironment;
                    await Environment.SignInAsync();

                    // On a failed sign-in, Domains and the connection flags are left as they were;
                    // the finally block still re-enables the view.
                    if (Environment.SignedIn == false)
                    {
                        return;
                    }

                    // Invalid and infrastructure domains are dropped, and each wrapper is marked
                    // clean with its display type hidden.
                    Domains = new OwnerObservableCollection<DynamicViewModel<Domain>>(
                        Environment.Domains.Where(d => d.Type != DomainType.Invalid && d.Type != DomainType.Infrastructure)
                            .Select(d => new DynamicViewModel<Domain>(d) { IsDirty = false, ShowDisplayType = false }));

                    NotifyOfPropertyChange(nameof(IsConnectVisible));
                    NotifyOfPropertyChange(nameof(IsDisconnectVisible));
                    NotifyOfPropertyChange(nameof(IsDomainsEnabled));
                    NotifyOfPropertyChange(nameof(IsEnvironmentsEnabled));
                    NotifyOfPropertyChange(nameof(IsUsernameEnabled));
                    NotifyOfPropertyChange(nameof(IsPasswordEnabled));
                }
                finally
                {
                    IsEnabled = true;
                }
            }
        }

        /// <summary>
        /// Clearing the domain first makes its setter clear Projects, and clearing the project
        /// makes its setter clear Apps and AppLists. Domains itself is kept.
        /// </summary>
        public void Disconnect()
        {
            if (Environment == null)
            {
                return;
            }
            Environment.SignOut();
            SelectedDomain = null;
            SelectedProject = null;
            SelectedApp = null;
            SelectedAppList = null;
            NotifyOfPropertyChange(nameof(IsConnectVisible));
            NotifyOfPropertyChange(nameof(IsDisconnectVisible));
            NotifyOfPropertyChange(nameof(IsDomainsEnabled));
            NotifyOfPropertyChange(nameof(IsEnvironmentsEnabled));
            NotifyOfPropertyChange(nameof(IsUsernameEnabled));
            NotifyOfPropertyChange(nameof(IsPasswordEnabled));
        }

        /// <summary>
        /// Fetches the domain's top-level partitions and wraps them under one synthetic root
        /// labeled with the domain name. The root's child count equals the number of partitions, so
        /// it shows an expander only when there are partitions. The root is expanded and not lazy,
        /// while each child loads its own children when expanded.
        /// </summary>
        private async void PopulateProjects()
        {
            if (SelectedDomain == null)
            {
                Projects?.Clear();
                return;
            }
            IsEnabled = false;
            using (_uiService.SetBusy())
            {
                try
                {
                    // A parent item with only a type set stands for the domain root rather than a
                    // specific partition.
                    var items = await LoadPartitions(new PartitionItem
                    {
                        Type = PartitionItemType.Domain | PartitionItemType.Project,
                    });
                    if (items == null)
                    {
                        Projects?.Clear();
                        return;
                    }
                    // This root item has no EntityId set, so selecting it passes an unset id to
                    // the app and app list lookups.
                    var baseItem = new PartitionItem
                    {
                        Label = SelectedDomain.DisplayName,
                        DomainPartitionChildCount = items.Items.Count,
                    };
                    var baseTreeItem = new PartitionTreeItem(this, baseItem)
                    {
                        IsLazyLoading = false,
                        IsExpanded = true,
                    };
                    baseTreeItem.Children.AddRange(items.Items.Select(p => new PartitionTreeItem(this, p)));
                    Projects = new ObservableCollection<PartitionTreeItem>(new[] { baseTreeItem });
                }
                finally
                {
                    IsEnabled = true;
                }
            }
        }

        /// <summary>
        /// Shared by the root load and by each tree node's lazy load. A fresh controller is built
        /// per call from the current session and SelectedDomain, so both must be set. The busy
        /// scope nests inside any scope the caller holds, and the method returns the inner result,
        /// which may be null.
        /// </summary>
        private async Task<PartitionItemCollection> LoadPartitions(PartitionItem parent)
        {
            DataResult<PartitionItemCollection> result;
            using (_uiService.SetBusy())
            {
                var controller = new PartitionController(new ControllerSettings(new SessionInstance(Environment.Session, SelectedDomain.Resource, null)), new ControllerState());
                result = await controller.GetPartitionItemsAsync(parent, PartitionItemType.Domain | PartitionItemType.Project);
            }
            return result.Result;
        }

        /// <summary>
        /// Skipped when the app is fixed or no project is selected. In that case the existing list
        /// is cleared rather than replaced, so the Apps setter and its selection restore do not
        /// run.
        /// </summary>
        private async void PopulateApps()
        {
            if (!string.IsNullOrEmpty(_appName) || SelectedProject == null)
            {
                Apps?.Clear();
                return;
            }
            IsEnabled = false;
            using (_uiService.SetBusy())
            {
                try
                {
                    var settings = new ControllerSettings(new SessionInstance(Environment.Session, SelectedDomain.Resource, null));
                    var controller = new AppController(settings, new ControllerState());
                    // Wraps the callback-based controller call in an awaitable task that completes
                    // when the handler receives the data.
                    var apps = await AsyncResult.ProxyAsync<List<EnabledApp>>(taskCompletion =>
                    {
                        controller.GetAvailablePartitionApps(SelectedProject.PartitionItem.EntityId,
                            new DataResultHandler<List<EnabledApp>>(apps =>
                            {
                                taskCompletion.SetResult(apps);
                            }));
                    });
                    // A null result yields an empty list instead of null, so IsAppListsVisible and
                    // the selection restore see an empty list.
                    Apps = new ObservableCollection<DynamicViewModel<EnabledApp>>(apps.Result?.Select(a => new DynamicViewModel<EnabledApp>(a)) ?? Enumerable.Empty<DynamicViewModel<EnabledApp>>());
                }
                finally
                {
                    IsEnabled = true;
                }
            }
        }

        /// <summary>
        /// Called by the project setter, the app setter and indirectly by the Apps setter, so one
        /// selection change can start more than one load.
        /// </summary>
        private async void PopulateAppLists()
        {
            // Reads as (no fixed app name and no chosen app) or no project. For example, with a
            // fixed app "Reports" and a project selected, the lists for "Reports" load without any
            // app being picked.
            if (string.IsNullOrEmpty(_appName) && SelectedApp is null || SelectedProject == null)
            {
                AppLists?.Clear();
                return;
            }
            IsEnabled = false;
            using (_uiService.SetBusy())
            {
                try
                {
                    var settings = new ControllerSettings(new SessionInstance(Environment.Session, SelectedDomain.Resource, null));
                    var controller = new AppListController(settings, new ControllerState());
                    var result = await AsyncResult.ProxyAsync<IEnumerable<AppList>>(taskCompletion =>
                    {
                        // A chosen app's name takes priority over the name fixed at construction.
                        controller.GetAppListsForApp(SelectedProject.PartitionItem.EntityId, SelectedApp?.Resource.Name ?? _appName, new DataResultHandler<IEnumerable<AppList>>(al =>
                        {
                            taskCompletion.SetResult(al);
                        }));
                    });
                    AppLists = new ObservableCollection<DynamicViewModel<AppList>>(result.Result?.Select(al => new DynamicViewModel<AppList>(al)) ?? Enumerable.Empty<DynamicViewModel<AppList>>());
                }
                finally
                {
                    IsEnabled = true;
                }
            }
        }

        /// <summary>
        /// A read-only wrapper exposing a partition's name and label; assigning Name throws.
        /// </summary>
        public sealed class PartitionItemViewModel : ViewModel
        {
            public override string Name
            {
                get { return PartitionItem.Name; }
                set { throw new InvalidOperationException(); }
            }

            public PartitionItem PartitionItem { get; init; }

            public string Label
            {
                get { return PartitionItem.Label; }
            }
        }

        /// <summary>
        /// A tree node for one partition, holding the prompt so it can reuse its loader and
        /// session. _load blocks a second lazy load from starting while one is pending or after one
        /// has succeeded.
        /// </summary>
        public sealed class PartitionTreeItem : TreeDataBase
        {
            private ProjectPromptViewModel _parent;
            private bool _load;

            public PartitionItem PartitionItem { get; init; }

            /// <summary>
            /// Uses the server-reported child count, so an expander can appear before any children
            /// are loaded.
            /// </summary>
            public override bool HasVisibleItems
            {
                get { return PartitionItem.DomainPartitionChildCount > 0; }
            }

            public override string DisplayName
            {
                get { return PartitionItem.Label; }
                set { throw new InvalidOperationException(); }
            }

            public PartitionTreeItem(ProjectPromptViewModel parent, PartitionItem partitionItem) : base()
            {
                _parent = parent;
                PartitionItem = partitionItem;
                IsLazyLoading = true;
            }

            /// <summary>
            /// The root is not lazy, so it never loads here. After a successful load, _load stays
            /// true and the node is not refreshed again. A null result resets _load so a later
            /// expand can try again, and base.LoadChildren runs only after the children have been
            /// added.
            /// </summary>
            public override async void LoadChildren()
            {
                if (IsLazyLoading == false || _load)
                {
                    return;
                }
                _load = true;
                var items = await _parent.LoadPartitions(PartitionItem);
                if (items == null)
                {
                    _load = false;
                    return;
                }
                Children.AddRange(items.Items.Select(p => new PartitionTreeItem(_parent, p)));

                base.LoadChildren();
            }
        }
    }
}
