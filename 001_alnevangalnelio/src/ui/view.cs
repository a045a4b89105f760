/*
 * Describes one view as a tree of settings: its controls, actions, events, menus, titles, data
 * sources, script imports, hooks and a set of display flags, each kept in a plain get/set property
 * over a private field. The parameterless constructor gives the id, the load actions, both script
 * settings and every list an empty instance, and leaves the single object members such as Menu,
 * Style or Permission null. The copy constructor hands the source to the AppResourceBase copy
 * constructor, then builds new lists by calling each element's copy constructor and copies each
 * non-null nested object the same way. Strings, flags, enums and numbers are assigned directly.
 */
using alnevan.galnelio.ui.action;
using alnevan.galnelio.appresource;
using alnevan.galnelio.blockscript;
using alnevan.galnelio.data;
using alnevan.galnelio.hook;
using alnevan.galnelio.loader;
using alnevan.galnelio.permission;
using alnevan.galnelio.script;
using alnevan.galnelio.ui.loader;
using System.Collections.Generic;

namespace alnevan.galnelio.ui
{
    /// <summary>
    /// Ties View to ViewLoader through the Loader attribute.
    /// </summary>
    [Loader(typeof(ViewLoader))]
    public class View : AppResourceBase
    {
        #region fields

        private List<Action> _actions;
        private AllowInputWhenBusyType _allowInputWhenBusy;
        private string _appName;
        private bool _configurationEnabled;
        private bool _includeProjectDirectoryContactsStatus;
        /// <summary>
        /// Top-level controls of the view; each Control holds its own Controls list, which
        /// ViewController walks recursively.
        /// </summary>
        private List<Control> _controls;
        private List<DataSource> _dataSources;
        private bool _isMobileReady;
        /// <summary>
        /// A single data source, kept apart from the _dataSources list; both are copied
        /// independently.
        /// </summary>
        private DataSource _dataSource;
        /// <summary>
        /// Checked by ViewController after loading: when it is non-empty, it is cascaded down the
        /// control tree for two specific views.
        /// </summary>
        private string _domainShareId;
        private long _domainShareEntityId;
        private long _domainPartitionId;
        private List<Event> _events;
        private Style _headerStyle;
        private List<HostHook> _hostHooks;
        private List<PlatformHook> _platformHooks;
        /// <summary>
        /// Platform-side and host-side script settings are separate objects; the constructors set
        /// them independently of each other.
        /// </summary>
        private ScriptSettings _platformScript;
        private ScriptSettings _hostScript;
        private ControlId _id;
        private bool _isActionable;
        private bool _isAnchorable;
        private bool _isCloseable;
        private bool _isCollapsable;
        private bool _isExpandable;
        private bool _isMovable;
        private bool _isReadonly;
        private bool _isResizable;
        private bool _isWindow;
        private LoadActions _loadActions;
        private Menu _menu;
        /// <summary>
        /// A second menu next to _menu; both start null and are copied only when the source has
        /// one.
        /// </summary>
        private Menu _modalMenu;
        private string _modelClass;
        private permission.Permission _permission;
        private Position _position;
        private string _ref;
        private Action _refreshAction;
        private Reuse _reuse;
        private bool _showCurrentListInTitle;
        private bool _showCurrentListItemInTitle;
        private bool _showGridLines;
        private bool _showTitle;
        private Style _style;
        /// <summary>
        /// A single title string, kept next to the _titles list of Title objects; the two are
        /// copied independently.
        /// </summary>
        private string _title;
        private List<Title> _titles;
        /// <summary>
        /// Set to ViewType.WorkflowForm by both WorkflowFormView constructors; the default View
        /// constructor leaves it at the enum's default value.
        /// </summary>
        private ViewType _type;
        private string _viewClass;
        private List<ViewMenu> _viewMenus;
        private List<ScriptImport> _scriptImports;
        private List<BlockScriptImport> _blockScriptImports;
        /// <summary>
        /// A name held as a plain string, not a DataSource object, so the copy constructor assigns
        /// it directly.
        /// </summary>
        private string _itemDataSource;

        #endregion

        #region constructors

        /// <summary>
        /// Only members that have a default here start non-null; DataSource, HeaderStyle, Menu,
        /// ModalMenu, Permission, Position, RefreshAction, Reuse and Style stay null until set, so
        /// readers of those must check for null.
        /// </summary>
        public View()
        {
            // Id is created first, so a new view always has an id object before any other setup.
            Id = new ControlId();

            Actions = new List<Action>();
            Controls = new List<Control>();
            Events = new List<Event>();
            LoadActions = new LoadActions();
            Titles = new List<Title>();
            ViewMenus = new List<ViewMenu>();
            DataSources = new List<DataSource>();
            ScriptImports = new List<ScriptImport>();
            BlockScriptImports = new List<BlockScriptImport>();
            HostScript = new ScriptSettings();
            HostHooks = new List<HostHook>();
            PlatformHooks = new List<PlatformHook>();
            PlatformScript = new ScriptSettings();
        }

        /// <summary>
        /// The source must not be null: its members are read directly, with null checks only on the
        /// nested objects and lists.
        /// </summary>
        public View(View view) : base(view)
        {
            // Value-type members and strings are assigned directly; strings are immutable, so
            // sharing them between the two views has no side effects.
            Type = view.Type;
            ViewClass = view.ViewClass;
            Title = view.Title;
            ShowCurrentListInTitle = view.ShowCurrentListInTitle;
            ShowCurrentListItemInTitle = view.ShowCurrentListItemInTitle;
            ShowGridLines = view.ShowGridLines;
            ShowTitle = view.ShowTitle;
            Ref = view.Ref;
            ModelClass = view.ModelClass;
            IsWindow = view.IsWindow;
            IsReadonly = view.IsReadonly;
            IsResizable = view.IsResizable;
            IsMovable = view.IsMovable;
            IsExpandable = view.IsExpandable;
            IsCollapsable = view.IsCollapsable;
            IsCloseable = view.IsCloseable;
            IsMobileReady = view.IsMobileReady;
            IsAnchorable = view.IsAnchorable;
            AllowInputWhenBusy = view.AllowInputWhenBusy;
            AppName = view.AppName;
            ConfigurationEnabled = view.ConfigurationEnabled;
            IncludeProjectDirectoryContactsStatus = view.IncludeProjectDirectoryContactsStatus;

            IsActionable = view.IsActionable;

            // Each list is always created, even when the source list is null, so the copy never
            // has a null list here. Adding or removing items on the copy does not touch the
            // source, and each element is itself built through its copy constructor.
            Actions = new List<Action>();
            if (view.Actions != null)
            {
                foreach (Action action in view.Actions)
                {
                    Actions.Add(new Action(action));
                }
            }

            Controls = new List<Control>();
            if (view.Controls != null)
            {
                foreach (Control control in view.Controls)
                {
                    Controls.Add(new Control(control));
                }
            }

            Events = new List<Event>();
            if (view.Events != null)
            {
                foreach (Event eventItem in view.Events)
                {
                    Events.Add(new Event(eventItem));
                }
            }

            // LoadActions is non-null in the copy whichever way this goes: it is copied from the
            // source or set to an empty instance.
            if (view.LoadActions != null)
            {
                LoadActions = new LoadActions(view.LoadActions);
            }
            else
            {
                LoadActions = new LoadActions();
            }

            Titles = new List<Title>();
            if (view.Titles != null)
            {
                foreach (Title title in view.Titles)
                {
                    Titles.Add(new Title(title));
                }
            }

            ViewMenus = new List<ViewMenu>();
            if (view.ViewMenus != null)
            {
                foreach (ViewMenu viewMenu in view.ViewMenus)
                {
                    ViewMenus.Add(new ViewMenu(viewMenu));
                }
            }

            DataSources = new List<DataSource>();
            if (view.DataSources != null)
            {
                foreach (DataSource dataSource in view.DataSources)
                {
                    DataSources.Add(new DataSource(dataSource));
                }
            }
            // Unlike the lists, a single nested object stays null in the copy when it is null in
            // the source.
            if (view.DataSource != null)
            {
                DataSource = new DataSource(view.DataSource);
            }
            if (view.HeaderStyle != null)
            {
                HeaderStyle = new Style(view.HeaderStyle);
            }
            // Unlike the members around it, Id is copied without a null check.
            Id = new ControlId(view.Id);
            if (view.Menu != null)
            {
                Menu = new Menu(view.Menu);
            }
            if (view.ModalMenu != null)
            {
                ModalMenu = new Menu(view.ModalMenu);
            }
            if (view.Permission != null)
            {
                Permission = new permission.Permission(view.Permission);
            }
            if (view.Position != null)
            {
                Position = new Position(view.Position);
            }
            if (view.RefreshAction != null)
            {
                RefreshAction = new Action(view.RefreshAction);
            }
            if (view.Reuse != null)
            {
                Reuse = new Reuse(view.Reuse);
            }
            if (view.Style != null)
            {
                Style = new Style(view.Style);
            }
            ScriptImports = new List<ScriptImport>();
            if (view.ScriptImports != null)
            {
                foreach (ScriptImport scriptImport in view.ScriptImports)
                {
                    ScriptImports.Add(new ScriptImport(scriptImport));
                }
            }
            // No empty fallback here: if the source's HostScript or PlatformScript is null, the
            // copy's stays null, unlike a view built by the parameterless constructor.
            if (view.HostScript != null)
            {
                HostScript = new ScriptSettings(view.HostScript);
            }
            if (view.PlatformScript != null)
            {
                PlatformScript = new ScriptSettings(view.PlatformScript);
            }

            // DomainShareEntityId and ItemDataSource are copied along with the other domain values.
            DomainShareId = view.DomainShareId;
            DomainShareEntityId = view.DomainShareEntityId;
            ItemDataSource = view.ItemDataSource;
            DomainPartitionId = view.DomainPartitionId;

            // Block script imports and both hook lists follow the same rule as the other lists:
            // always a new list, and elements copied one by one.
            BlockScriptImports = new List<BlockScriptImport>();
            if (view.BlockScriptImports != null)
            {
                foreach (BlockScriptImport blockScriptImport in view.BlockScriptImports)
                {
                    BlockScriptImports.Add(new BlockScriptImport(blockScriptImport));
                }
            }

            HostHooks = new List<HostHook>();
            if (view.HostHooks != null)
            {
                foreach (HostHook hostHook in view.HostHooks)
                {
                    HostHooks.Add(new HostHook(hostHook));
                }
            }
            PlatformHooks = new List<PlatformHook>();
            if (view.PlatformHooks != null)
            {
                foreach (PlatformHook platformHook in view.PlatformHooks)
                {
                    PlatformHooks.Add(new PlatformHook(platformHook));
                }
            }
        }

        #endregion

        #region properties

        /// <summary>
        /// Each setter stores the given object itself, not a copy, and accepts null; the non-null
        /// lists set up by the constructors stay that way only until a caller assigns null.
        /// </summary>
        public List<Action> Actions
        {
            get { return _actions; }
            set { _actions = value; }
        }

        public AllowInputWhenBusyType AllowInputWhenBusy
        {
            get { return _allowInputWhenBusy; }
            set { _allowInputWhenBusy = value; }
        }

        public string AppName
        {
            get { return _appName; }
            set { _appName = value; }
        }

        public bool ConfigurationEnabled
        {
            get { return _configurationEnabled; }
            set { _configurationEnabled = value; }
        }

        public bool IncludeProjectDirectoryContactsStatus
        {
            get { return _includeProjectDirectoryContactsStatus; }
            set { _includeProjectDirectoryContactsStatus = value; }
        }

        /// <summary>
        /// Controls is iterated without a null check in ViewController when a DomainShareId is
        /// cascaded, so it must not be set to null for a view that can reach that path.
        /// </summary>
        public List<Control> Controls
        {
            get { return _controls; }
            set { _controls = value; }
        }

        public List<DataSource> DataSources
        {
            get { return _dataSources; }
            set { _dataSources = value; }
        }

        public bool IsMobileReady
        {
            get { return _isMobileReady; }
            set { _isMobileReady = value; }
        }

        /// <summary>
        /// The single DataSource and the DataSources list are separate; setting one does not change
        /// the other.
        /// </summary>
        public DataSource DataSource
        {
            get { return _dataSource; }
            set { _dataSource = value; }
        }

        /// <summary>
        /// ViewController compares this with string.IsNullOrEmpty, so both null and empty count as
        /// "no share id" there.
        /// </summary>
        public string DomainShareId
        {
            get { return _domainShareId; }
            set { _domainShareId = value; }
        }

        public long DomainShareEntityId
        {
            get { return _domainShareEntityId; }
            set { _domainShareEntityId = value; }
        }

        public long DomainPartitionId
        {
            get { return _domainPartitionId; }
            set { _domainPartitionId = value; }
        }

        public List<Event> Events
        {
            get { return _events; }
            set { _events = value; }
        }

        public Style HeaderStyle
        {
            get { return _headerStyle; }
            set { _headerStyle = value; }
        }

        public List<HostHook> HostHooks
        {
            get { return _hostHooks; }
            set { _hostHooks = value; }
        }

        public List<PlatformHook> PlatformHooks
        {
            get { return _platformHooks; }
            set { _platformHooks = value; }
        }

        public ScriptSettings PlatformScript
        {
            get { return _platformScript; }
            set { _platformScript = value; }
        }

        public ScriptSettings HostScript
        {
            get { return _hostScript; }
            set { _hostScript = value; }
        }

        /// <summary>
        /// Replacing Id shares the given ControlId with the caller; the copy constructor is the
        /// path that makes a separate one.
        /// </summary>
        public ControlId Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public bool IsActionable
        {
            get { return _isActionable; }
            set { _isActionable = value; }
        }

        public bool IsAnchorable
        {
            get { return _isAnchorable; }
            set { _isAnchorable = value; }
        }

        public bool IsCloseable
        {
            get { return _isCloseable; }
            set { _isCloseable = value; }
        }

        public bool IsCollapsable
        {
            get { return _isCollapsable; }
            set { _isCollapsable = value; }
        }

        public bool IsExpandable
        {
            get { return _isExpandable; }
            set { _isExpandable = value; }
        }

        public bool IsMovable
        {
            get { return _isMovable; }
            set { _isMovable = value; }
        }

        public bool IsReadonly
        {
            get { return _isReadonly; }
            set { _isReadonly = value; }
        }

        public bool IsResizable
        {
            get { return _isResizable; }
            set { _isResizable = value; }
        }

        public bool IsWindow
        {
            get { return _isWindow; }
            set { _isWindow = value; }
        }

        /// <summary>
        /// Both constructors leave this non-null, which holds until null is assigned here.
        /// </summary>
        public LoadActions LoadActions
        {
            get { return _loadActions; }
            set { _loadActions = value; }
        }

        public Menu Menu
        {
            get { return _menu; }
            set { _menu = value; }
        }

        public Menu ModalMenu
        {
            get { return _modalMenu; }
            set { _modalMenu = value; }
        }

        public string ModelClass
        {
            get { return _modelClass; }
            set { _modelClass = value; }
        }

        public permission.Permission Permission
        {
            get { return _permission; }
            set { _permission = value; }
        }

        public Position Position
        {
            get { return _position; }
            set { _position = value; }
        }

        public string Ref
        {
            get { return _ref; }
            set { _ref = value; }
        }

        public Action RefreshAction
        {
            get { return _refreshAction; }
            set { _refreshAction = value; }
        }

        public Reuse Reuse
        {
            get { return _reuse; }
            set { _reuse = value; }
        }

        public bool ShowCurrentListInTitle
        {
            get { return _showCurrentListInTitle; }
            set { _showCurrentListInTitle = value; }
        }

        public bool ShowCurrentListItemInTitle
        {
            get { return _showCurrentListItemInTitle; }
            set { _showCurrentListItemInTitle = value; }
        }

        public bool ShowGridLines
        {
            get { return _showGridLines; }
            set { _showGridLines = value; }
        }

        public bool ShowTitle
        {
            get { return _showTitle; }
            set { _showTitle = value; }
        }

        /// <summary>
        /// Style and HeaderStyle are independent objects; each starts null and is copied only when
        /// present.
        /// </summary>
        public Style Style
        {
            get { return _style; }
            set { _style = value; }
        }

        public string Title
        {
            get { return _title; }
            set { _title = value; }
        }

        public List<Title> Titles
        {
            get { return _titles; }
            set { _titles = value; }
        }

        /// <summary>
        /// Subclasses such as WorkflowFormView fix this value in their constructors after the base
        /// constructor has run.
        /// </summary>
        public ViewType Type
        {
            get { return _type; }
            set { _type = value; }
        }

        public string ViewClass
        {
            get { return _viewClass; }
            set { _viewClass = value; }
        }

        public List<ViewMenu> ViewMenus
        {
            get { return _viewMenus; }
            set { _viewMenus = value; }
        }

        public List<ScriptImport> ScriptImports
        {
            get { return _scriptImports; }
            set { _scriptImports = value; }
        }

        public List<BlockScriptImport> BlockScriptImports
        {
            get { return _blockScriptImports; }
            set { _blockScriptImports = value; }
        }

        /// <summary>
        /// Copied by the copy constructor together with the domain values.
        /// </summary>
        public string ItemDataSource
        {
            get { return _itemDataSource; }
            set { _itemDataSource = value; }
        }

        #endregion
    }
}
