/*
 * Browses a remote application repository next to a local workspace folder and drives repository
 * actions on its definitions. RefreshRepoInternal fetches developer groups and builds the Groups
 * tree, with release nodes and organization nodes each holding dev-group children. Assigning
 * SelectedGroup clears the old group's cached data and reloads Items: the group's repository
 * definitions paired by name with workspace definitions, plus local-only ones. OnItemAdded
 * attaches context-menu actions per node type, and those actions call the shell's
 * ApplicationService and its WorkspaceService, then rebuild Items by selecting the group again.
 * The group node's GroupItems list is the cache that group-level actions iterate.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Gemini.Framework;
using Gemini.Framework.Services;
using AppRepository.Client.Model;
using Caliburn.Micro;
using alnevan.galnelio.app;
using alnevan.galnelio.app.loader;
using alnevan.galnelio.loader;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Find;
using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.resourcebuilder.kBuilder.ProjectExplorer.EventMessages;
using alnevan.resourcebuilder.kBuilder.Project;
using alnevan.resourcebuilder.kBuilder.Project.App;
using alnevan.resourcebuilder.kBuilder.Services;
using alnevan.resourcebuilder.kBuilder.Services.Error;
using static alnevan.resourcebuilder.kBuilder.Services.WorkspaceService;
using alnevan.resourcebuilder.kBuilder.Settings;
using alnevan.resourcebuilder.kBuilder.Shell.Environment;
using alnevan.resourcebuilder.kBuilder.Tools.Output;
using MahApps.Metro.IconPacks;

namespace alnevan.resourcebuilder.kBuilder.Shell.ApplicationRepository;

/// <summary>
/// MEF export so the shell can resolve this pane through IoC. Implementing IRemainOpenViewModel
/// lets OpenInNewProject's CloseAllDocuments filter leave documents of this kind open.
/// </summary>
[Export]
public sealed class ApplicationRepositoryExplorerViewModel : ViewModel, IRemainOpenViewModel
{
    /// <summary>
    /// Target dev group picked in the last accepted Clone or Merge prompt. Both actions read and
    /// write it, and it is preselected the next time either prompt opens.
    /// </summary>
    private string _lastDevGroup;
    /// <summary>
    /// Target picked in the last accepted MergeRelease prompt, kept apart from _lastDevGroup so
    /// release merges and ordinary merges remember their own choice.
    /// </summary>
    private string _lastReleaseDevGroup;
    private string _workSpace;
    /// <summary>
    /// Backing field for SelectedGroup. RefreshRepoInternal and Publish(Item, bool) write it
    /// directly to restore a selection without running the setter, which would clear caches and
    /// start an un-awaited reload.
    /// </summary>
    private Item _selectedGroup;

    public override string Name
    {
        get
        {
            var name = "Application Repository Explorer";
            // Only a Staging setting that parses as true adds the suffix. A missing, empty or
            // non-boolean value makes TryParse fail and leaves the plain title.
            if (bool.TryParse(ConfigurationManager.AppSettings.Get("Staging"), out var staging) && staging) { name += " (Staging)"; }

            return name;
        }
        // Assignments are ignored because the title is computed on every read.
        set { }
    }

    /// <summary>
    /// Top-level tree nodes: one per release name followed by one per organization, each holding
    /// its dev-group nodes as Children. The list is rebuilt from scratch on every refresh.
    /// </summary>
    public OwnerObservableCollection<Item> Groups { get; private set; } = [];
    /// <summary>
    /// Flat list shown for the selected group. It holds definition items for a dev or release
    /// group, and copies of the dev-group nodes for an organization. Selection state for the
    /// multi-item menu actions is read from here.
    /// </summary>
    public OwnerObservableCollection<Item> Items { get; private set; } = [];

    public string Workspace
    {
        get { return _workSpace; }
        // Raises a change only on a real change. RefreshRepoInternal also stores the placeholder
        // text here when no workspace is configured, so this value is not always a usable path.
        set
        {
            if (_workSpace != value)
            {
                _workSpace = value;
                NotifyOfPropertyChange("Workspace");
            }
        }
    }

    public Item SelectedGroup
    {
        get { return _selectedGroup; }
        set
        {
            if (_selectedGroup != value)
            {
                var oldGroup = _selectedGroup;
                _selectedGroup = value;

                // The outgoing group's cached definitions are dropped so the next selection
                // refetches them. Organization and Release nodes keep their Children, because
                // those children are the dev-group structure of the tree.
                if (oldGroup != null)
                {
                    oldGroup.GroupItems?.Clear();
                    if (oldGroup.Type is Item.ItemType.DevGroup or Item.ItemType.ReleaseGroup)
                    {
                        // Removes index 0 once per original child. With 3 children, i is fixed at
                        // 3 and three RemoveAt(0) calls empty the collection front to back.
                        for (int i = oldGroup.Children.Count, j = 0; j < i; j++) { oldGroup.Children.RemoveAt(0); }
                    }
                }

                // OnGroupSelected is async void, so this returns, and the property change below
                // fires, before the new Items are loaded.
                OnGroupSelected();
                NotifyOfPropertyChange("SelectedGroup");
            }
        }
    }

    public Item SelectedItem
    {
        get
        {
            var group = SelectedGroup;
            // Reads the group's GroupItems cache, not Items. It returns the first selected
            // definition, or null when no group is selected or nothing in the cache is selected.
            return group?.GroupItems.FirstOrDefault(i => i.IsSelected);
        }
    }

    public int SelectedItemsCount
    {
        // Counts over Items, so for an organization group it counts selected dev-group copies
        // rather than definitions.
        get { return Items.Count(i => i.IsSelected); }
    }

    public ApplicationRepositoryExplorerViewModel()
    {
    }

    internal static async Task CompareAsync(Item item, bool compareLatest, Item devGroup)
    {
        // Both comparisons identify the definition by the parent dev group's name and the item
        // name; compareLatest only decides which WorkspaceService comparison runs.
        if (compareLatest) { await Shell.ApplicationService.WorkspaceService.CompareWithLatest(devGroup.Name, item.Name); }
        else
        {
            await Shell.ApplicationService.WorkspaceService.CompareWithWorkspace(devGroup.Name, item.Name);
        }
    }

    /// <summary>
    /// One node type for every level: organization, release, dev group, release group and
    /// definition. Parent links a definition to its dev group, or a dev group to its organization
    /// or release. Definition rows carry the repository metadata and the paired
    /// WorkspaceDefinition.
    /// </summary>
    public sealed class Item : TreeDataBase
    {
        public Item Parent { get; set; }
        /// <summary>
        /// Cache of the definition items loaded for a dev or release group. It is filled by
        /// OnGroupSelected and OnGroupSelectedAsync, and group-level Undo, Publish, Find and
        /// Install iterate it. It is created only in the Type setter's non-Definition branch.
        /// </summary>
        public List<Item> GroupItems { get; private set; }

        private WorkspaceDefinition _workspaceDefinition;

        public WorkspaceDefinition WorkspaceDefinition
        {
            get { return _workspaceDefinition; }
            set
            {
                // The comparison is by reference. Callers assign null and then the fetched
                // definition so the change events fire even when an equal instance comes back.
                if (_workspaceDefinition != value)
                {
                    _workspaceDefinition = value;
                    NotifyOfPropertyChange("WorkspaceDefinition");
                    // HasLatest, both icons, PendingChange and SourceRevision are raised as well,
                    // because those are the bound values that can change with the workspace
                    // definition.
                    NotifyOfPropertyChange("HasLatest");
                    NotifyOfPropertyChange("IconSource");
                    NotifyOfPropertyChange("StatusIconSource");
                    NotifyOfPropertyChange("PendingChange");
                    NotifyOfPropertyChange("SourceRevision");
                }
            }
        }

        public enum ItemType : int
        {
            Organization,
            DevGroup,
            ReleaseGroup,
            Definition,
            Release
        }

        private ItemType _type;

        public ItemType Type
        {
            get { return _type; }
            set
            {
                // The default ItemType is Organization (0), so assigning Organization to a new
                // Item never enters this block. GroupItems therefore stays null for organization
                // nodes, and for Definition nodes; callers use ?. on it for that reason.
                if (_type != value)
                {
                    _type = value;
                    NotifyOfPropertyChange("Type");
                    // Definitions always show a status icon. Every other type gets a fresh, empty
                    // GroupItems cache instead.
                    if (value == ItemType.Definition) { AlwaysShowStatusIcon = true; }
                    else
                    {
                        GroupItems = [];
                    }
                }
            }
        }

        public override Uri StatusIconSource
        {
            get
            {
                // Precedence is local-only first, then user-modified, then the base class's
                // IconSource; the base implementation is used here, not the type-based override
                // below.
                if (IsLocal) { return ImageSourceHelper.GetResource("GreenPlusSmall.png"); }

                // HasUserModified is asked only when a workspace copy exists; repository-only rows
                // fall through to the base icon.
                if (_workspaceDefinition != null && Shell.ApplicationService.WorkspaceService.HasUserModified(_workspaceDefinition))
                {
                    return ImageSourceHelper.GetResource("Checkmark_red.png");
                }

                return base.IconSource;
            }
        }

        public override Uri IconSource
        {
            get
            {
                switch (Type)
                {
                    case ItemType.Organization:
                        return ImageSourceHelper.GetResource("HubDef.png");
                    case ItemType.Definition:
                        // A gated definition with a pending publish request shows the pending icon
                        // ahead of the plain gated icon. Ungated definitions always use the
                        // ordinary application icon.
                        if (IsGated)
                        {
                            if (HasPendingPublishRequest) { return ImageSourceHelper.GetResource("ApplicationPendingPublishRequest.png"); }
                            else
                            {
                                return ImageSourceHelper.GetResource("ApplicationGated.png");
                            }
                        }
                        else
                        {
                            return ImageSourceHelper.GetResource("Application.png");
                        }
                    case ItemType.DevGroup:
                        return ImageSourceHelper.GetResource("AppGroup.png");
                    case ItemType.ReleaseGroup:
                    // Release-group nodes and top-level release nodes share one icon.
                    case ItemType.Release:
                        return ImageSourceHelper.GetResource("ReleaseGroup.png");
                    default:
                        return base.IconSource;
                }
            }
        }

        public Item()
        {
        }

        public string HasLatest
        {
            // Gives "Yes" only when the workspace revision equals the repository's current
            // revision. With workspace revision 5 and LastRevision 7 it gives "No", and with no
            // workspace copy the null revision never equals LastRevision, so also "No". Callers
            // compare against these exact strings.
            get { return WorkspaceDefinition?.Revision == LastRevision ? "Yes" : "No"; }
        }

        private DateTime? _lastModified;

        public DateTime? LastModified
        {
            get { return _lastModified; }
            set
            {
                if (_lastModified != value)
                {
                    _lastModified = value;
                    NotifyOfPropertyChange("LastModified");
                }
            }
        }

        private string _lastModifiedBy;

        public string LastModifiedBy
        {
            get { return _lastModifiedBy; }
            set
            {
                if (_lastModifiedBy != value)
                {
                    _lastModifiedBy = value;
                    NotifyOfPropertyChange("LastModifiedBy");
                }
            }
        }

        private long _lastRevision;

        public long LastRevision
        {
            get { return _lastRevision; }
            set
            {
                if (_lastRevision != value)
                {
                    _lastRevision = value;
                    NotifyOfPropertyChange("LastRevision");
                }
            }
        }

        private long? _sourceRevision;

        /// <summary>
        /// Revision this definition was merged from: the workspace copy's value when present, else
        /// the repository's SourceAppRevisionId. Publishing to a non-Main release requires the
        /// workspace copy to have it.
        /// </summary>
        public long? SourceRevision
        {
            get { return _sourceRevision; }
            set
            {
                if (_sourceRevision != value)
                {
                    _sourceRevision = value;
                    NotifyOfPropertyChange("SourceRevision");
                }
            }
        }

        private bool _isLocal;

        public bool IsLocal
        {
            get { return _isLocal; }
            set
            {
                if (_isLocal != value)
                {
                    // PendingChange is raised too, since "Add" depends on this flag.
                    _isLocal = value;
                    NotifyOfPropertyChange("IsLocal");
                    NotifyOfPropertyChange("PendingChange");
                }
            }
        }

        private bool _isGated;

        public bool IsGated
        {
            get { return _isGated; }
            set
            {
                if (_isGated != value)
                {
                    _isGated = value;
                    NotifyOfPropertyChange("IsGated");
                }
            }
        }

        private bool _hasPendingPublishRequest;

        public bool HasPendingPublishRequest
        {
            get { return _hasPendingPublishRequest; }
            set
            {
                if (_hasPendingPublishRequest != value)
                {
                    _hasPendingPublishRequest = value;
                    NotifyOfPropertyChange("HasPendingPublishRequest");
                }
            }
        }

        public string PendingChange
        {
            get
            {
                // Same precedence as StatusIconSource: "Add" for a local-only definition, "Edit"
                // for a modified workspace copy, empty otherwise.
                if (IsLocal) { return "Add"; }

                if (_workspaceDefinition != null && Shell.ApplicationService.WorkspaceService.HasUserModified(_workspaceDefinition))
                {
                    return "Edit";
                }

                return string.Empty;
            }
        }
    }

    #region App Repository

    private void RefreshRepoInternal()
    {
        var workspace = Settings.Settings.Workspace;
        // Without a workspace the bound text shows a prompt, and the method returns before any
        // fetch, so the existing tree is left as it is.
        if (string.IsNullOrEmpty(workspace)) { Workspace = "Set workspace..."; }
        else
        {
            Workspace = workspace;
        }

        if (string.IsNullOrEmpty(Settings.Settings.Workspace)) { return; }

        // The fetch and rebuild run inside the shell's progress UI; the trailing 1000 is passed
        // through unchanged.
        IoC.Get<ShellViewModel>().ShowProgress("Application Repository Explorer", "Fetching Developer Groups...", async () =>
        {
            var devGroups = await Shell.ApplicationService.GetDevGroups();

            // A null result leaves the current tree and selection untouched.
            if (devGroups == null) { return; }

            // save selected info before clear.
            var selectedGroupName = SelectedGroup?.Name;
            var selectedType = SelectedGroup?.Type;
            // Only names are captured, because every Item is recreated below. Selections are
            // matched back by name after the reload.
            var selectedItemNames = Items.Where(i => i.IsSelected).Select(i => i.Name).ToArray();

            // Notifications are suspended so clearing and refilling do not raise a change per
            // element. The finally block turns them back on and calls Refresh, so the view gets
            // one reset even when building throws.
            Groups.IsNotifying = false;
            Items.IsNotifying = false;
            try
            {
                Groups.Clear();
                Items.Clear();

                var groups = new List<Item>();
                // Dev groups with a Release value are grouped by release name and sorted. The rest
                // are grouped by Organization, with a null organization grouped as "No
                // Organization". For A(R1), B(R1), C(org X) and D(no org), the tree becomes
                // R1{A,B}, then No Organization{D}, then X{C}.
                var releases = devGroups.Where(o => !string.IsNullOrEmpty(o.Release)).GroupBy(o => o.Release)
                    .OrderBy(o => o.Key);
                var organizations = devGroups.Where(o => string.IsNullOrEmpty(o.Release)).GroupBy(o => o.Organization ?? "No Organization")
                    .OrderBy(o => o.Key);

                foreach (var release in releases)
                {
                    // Release nodes come before organization nodes. Each child's type comes from
                    // the dev group's IsRelease flag, which decides the menu and icon it gets.
                    var group = new Item { Name = release.Key, Type = Item.ItemType.Release };
                    group.InitializeViewModel();
                    groups.Add(group);

                    OnItemAdded(group);

                    foreach (var developerGroup in release.OrderBy(o => o.Name))
                    {
                        var developerGroupItem = new Item { Name = developerGroup.Name, Type = developerGroup.IsRelease ? Item.ItemType.ReleaseGroup : Item.ItemType.DevGroup };
                        developerGroupItem.Parent = group;
                        group.Children.Add(developerGroupItem);

                        // Dev-group nodes get their group menu here. Top-level nodes get the
                        // get-latest-only menu through the OnItemAdded calls above.
                        OnItemAdded(developerGroupItem);
                    }
                }
                
                if (organizations.Count() > 0)
                {
                    foreach (var organization in organizations.OrderBy(o => o.Key))
                    {
                        var organizationItem = new Item { Name = organization.Key, Type = Item.ItemType.Organization };
                        organizationItem.InitializeViewModel();
                        groups.Add(organizationItem);

                        OnItemAdded(organizationItem);

                        foreach (var developerGroup in organization.OrderBy(d => d.Name))
                        {
                            var developerGroupItem = new Item { Name = developerGroup.Name, Type = developerGroup.IsRelease ? Item.ItemType.ReleaseGroup : Item.ItemType.DevGroup };
                            developerGroupItem.Parent = organizationItem;
                            organizationItem.Children.Add(developerGroupItem);

                            OnItemAdded(developerGroupItem);
                        }
                    }
                }

                // Nodes are added in one batch after the whole structure is built.
                Groups.AddRange(groups);
            }
            finally
            {
                Groups.IsNotifying = true;
                Items.IsNotifying = true;
                Groups.Refresh();
                Items.Refresh();

                // Restore selection
                if (selectedGroupName != null)
                {
                    // An organization is looked up among the top-level nodes. Any other type is
                    // looked up among the children of all top-level nodes, matched by name only,
                    // so the first child with that name across all nodes wins.
                    if (selectedType == Item.ItemType.Organization)
                    {
                        _selectedGroup = Groups.FirstOrDefault(g => g.Name == selectedGroupName);
                    }
                    else
                    {
                        _selectedGroup = Groups.SelectMany(g => g.GetChildren<Item>()).FirstOrDefault(g => g.Name == selectedGroupName);
                    }

                    // The found node is a fresh object, so its cache is cleared before
                    // OnGroupSelectedAsync appends to it. That call is awaited, unlike the
                    // setter's reload, so the item selections below are applied to the filled
                    // list.
                    _selectedGroup?.GroupItems?.Clear();
                    await OnGroupSelectedAsync();

                    if (selectedItemNames.Length > 0)
                    {
                        foreach (var item in Items)
                        {
                            // Matching is by name within the single reloaded group, so a repeated
                            // name elsewhere in the repository cannot be picked up.
                            if (selectedItemNames.Contains(item.Name)) { item.IsSelected = true; }
                        }
                    }

                    // Marks the restored group node as selected in the tree; this does not go
                    // through SelectedGroup.
                    if (_selectedGroup != null) { _selectedGroup.IsSelected = true; }
                }
            }
        }, 1000);
    }

    #endregion

    #region Overrides of ViewModel

    public override bool IsDirty
    {
        // Always clean, so the pane never counts as having unsaved changes.
        get { return false; }
        set { }
    }

    #endregion

    #region Detail

    #region Overrides of ViewModel

    public bool IsRefreshRepoEnabled
    {
        // Mirrors whether the workspace service has a workspace. SetWorkspace raises the change
        // after loading one.
        get { return Shell.ApplicationService.WorkspaceService.HasWorkspace; }
    }

    public void RefreshRepo()
    {
        // Ignored while the pane is not open, so nothing is fetched for a hidden pane.
        if (!IsOpen) { return; }

        RefreshRepoInternal();
    }

    /// <summary>
    /// Order matters: pick a folder, then, if a project is open, confirm and ask the explorer
    /// whether it may close before dropping the project. Only then are the setting and property
    /// saved, the workspace loaded, and the tree refreshed. Cancelling any prompt leaves the old
    /// workspace setting in place.
    /// </summary>
    public async void SetWorkspace()
    {
        var explorer = IoC.Get<ProjectExplorer.IProjectExplorer>();

        var result = Shell.ShowFolderDialog("Select a Workspace");
        if (result == null) { return; }

        if (explorer.Project != null)
        {
            var close = Shell.ShowQuestion("Application Repository Explorer", "This will close the current Project. Are you sure?");
            if (!close) { return; }

            var canClose = true;
            // The callback writes the local variable that is checked on the next line.
            explorer.CanClose(x => { canClose = x; });
            if (!canClose) { return; }

            explorer.Project = null;
        }

        Settings.Settings.Workspace = result;
        Workspace = result;

        await Shell.ApplicationService.WorkspaceService.Load();

        NotifyOfPropertyChange("IsRefreshRepoEnabled");

        RefreshRepo();
    }

    #endregion

    #region Overrides of Screen

    protected override void OnActivate()
    {
        // The tree is loaded on activation only while IsOpen is still false. Later activations
        // keep the current tree until RefreshRepo runs.
        if (!IsOpen) { RefreshRepoInternal(); }

        base.OnActivate();
    }

    #endregion

    /// <summary>
    /// Runs un-awaited from the SelectedGroup setter. An organization shows its dev groups
    /// directly. Any other group fetches repository definitions, pairs them by name with workspace
    /// definitions, and appends each item both to the group's GroupItems and to Items.
    /// </summary>
    private async void OnGroupSelected()
    {
        Items.Clear();

        if (SelectedGroup == null) { return; }

        var selectedGroup = SelectedGroup;

        if (selectedGroup.Type == Item.ItemType.Organization)
        {
            // Organization rows are new copies with no OnItemAdded call, so they carry no context
            // menu. Their type is DevGroup or ReleaseGroup, which gives each copy an empty
            // GroupItems list.
            Items.AddRange(selectedGroup.Children.Cast<Item>().Select(dg => new Item { Name = dg.Name, Type = dg.Type, Parent = selectedGroup }));
            return;
        }

        var defs = await Shell.ApplicationService.GetAppDefinitionsAsync(selectedGroup.Name);

        // After the await, the pane may be inactive or another group may have been selected; the
        // result is then dropped so an older reply cannot overwrite a newer list.
        if (!IsActive || selectedGroup.Name != SelectedGroup.Name) { return; }

        Items.IsNotifying = false;
        // Cleared again because the list may have changed during the await.
        Items.Clear();

        // Workspace definitions keyed by name. Two with the same name would make ToDictionary
        // throw.
        var workspaceDefs = (await Shell.ApplicationService.WorkspaceService.GetWorkspaceDefinitionsAsync(selectedGroup.Name))
            .ToDictionary(wd => wd.Name);

        // Repository definitions are filtered to this exact dev group. Each match consumes its
        // workspace entry, so the entries left afterwards are local-only. Repository {A,B} with
        // workspace {B,C} gives A with no workspace copy, B paired, and C added as local below.
        foreach (var def in defs.Where(d => d.DevGroup == selectedGroup.Name))
        {
            workspaceDefs.TryGetValue(def.Name, out var workspaceDef);

            // The repository timestamp is declared UTC before conversion to local time.
            // SourceRevision prefers the workspace copy's value over the repository's.
            var item = new Item
            {
                WorkspaceDefinition = workspaceDef,
                Name = def.Name,
                Type = Item.ItemType.Definition,
                Parent = selectedGroup,
                LastModified = DateTime.SpecifyKind(def.LastModifiedTimestamp, DateTimeKind.Utc).ToLocalTime(),
                LastModifiedBy = def.LastModifiedBy,
                LastRevision = def.CurrentAppRevisionId,
                SourceRevision = workspaceDef?.SourceRevision ?? def.SourceAppRevisionId,
                IsGated = def.IsGated,
                HasPendingPublishRequest = def.HasPendingPublishRequest
            };

            // The same instance goes into the cache and into Items, so later selection and refresh
            // calls affect both.
            selectedGroup.GroupItems.Add(item);

            OnItemAdded(item);

            Items.Add(item);

            workspaceDefs.Remove(def.Name);
        }

        // Anything local definition.
        foreach (var item in workspaceDefs)
        {
            // Local-only rows take LastRevision from the workspace revision, which makes HasLatest
            // "Yes". LastModifiedBy is empty, and IsLocal disables History, Compare, Merge and
            // Unpublish.
            var localItem = new Item
            {
                WorkspaceDefinition = item.Value,
                Name = item.Value.Name,
                Type = Item.ItemType.Definition,
                Parent = selectedGroup,
                LastModified = item.Value.LastModified.ToLocalTime(),
                LastModifiedBy = string.Empty,
                LastRevision = item.Value.Revision,
                SourceRevision = item.Value.SourceRevision,
                IsLocal = true
            };

            selectedGroup.GroupItems.Add(localItem);
            OnItemAdded(localItem);

            Items.Add(localItem);
        }

        // Notifications stay off until both loops finish, so the view refreshes once.
        Items.IsNotifying = true;
        Items.Refresh();
    }

    /// <summary>
    /// Awaitable version of OnGroupSelected for callers that must act on the filled list, such as
    /// restoring selections. It has no IsActive check, and before building it asks the workspace
    /// service to remove entries whose files no longer exist on disk.
    /// </summary>
    private async Task OnGroupSelectedAsync()
    {
        Items.Clear();

        if (SelectedGroup == null) { return; }

        var selectedGroup = SelectedGroup;

        if (selectedGroup.Type == Item.ItemType.Organization)
        {
            Items.AddRange(selectedGroup.Children.Cast<Item>().Select(dg => new Item { Name = dg.Name, Type = dg.Type, Parent = selectedGroup }));
            return;
        }

        var defs = await Shell.ApplicationService.GetAppDefinitionsAsync(selectedGroup.Name);
        // A newer selection made during the await wins and this load stops.
        if (selectedGroup.Name != SelectedGroup.Name) { return; }

        Items.IsNotifying = false;
        Items.Clear();

        var workspaceDefinitions = (await Shell.ApplicationService.WorkspaceService.GetWorkspaceDefinitionsAsync(selectedGroup.Name)).ToDictionary(wd => wd.Name);

        // Iterates over a copy of the values so that the removal calls cannot affect the
        // enumeration.
        foreach (var workspaceDefinitionToCheck in workspaceDefinitions.Values.ToArray())
        {
            if (!File.Exists(workspaceDefinitionToCheck.FullPath))
            {
                await Shell.ApplicationService.WorkspaceService.RemoveDefinitionAsync(
                    workspaceDefinitionToCheck.DevGroup,
                    workspaceDefinitionToCheck.Name);
            }
        }

        // Same merge as OnGroupSelected: paired repository definitions first, with matched names
        // removed from the dictionary so the remainder are local-only.
        foreach (var def in defs.Where(d => d.DevGroup == selectedGroup.Name))
        {
            workspaceDefinitions.TryGetValue(def.Name, out var workspaceDef);

            // Built the same way as in OnGroupSelected, so rows look alike whichever path loaded
            // them.
            var item = new Item
            {
                WorkspaceDefinition = workspaceDef,
                Name = def.Name,
                Type = Item.ItemType.Definition,
                Parent = selectedGroup,
                LastModified = DateTime.SpecifyKind(def.LastModifiedTimestamp, DateTimeKind.Utc).ToLocalTime(),
                LastModifiedBy = def.LastModifiedBy,
                LastRevision = def.CurrentAppRevisionId,
                SourceRevision = workspaceDef?.SourceRevision ?? def.SourceAppRevisionId,
                IsGated = def.IsGated,
                HasPendingPublishRequest = def.HasPendingPublishRequest
            };

            selectedGroup.GroupItems.Add(item);

            OnItemAdded(item);

            Items.Add(item);

            // Removing the matched name is what keeps this definition out of the local-only loop
            // that follows.
            workspaceDefinitions.Remove(def.Name);
        }

        // Anything local definition.
        foreach (var item in workspaceDefinitions)
        {
            // Local-only definitions get IsLocal, which gives them the "Add" state and the green
            // plus icon.
            var localItem = new Item
            {
                WorkspaceDefinition = item.Value,
                Name = item.Value.Name,
                Type = Item.ItemType.Definition,
                Parent = selectedGroup,
                LastModified = item.Value.LastModified.ToLocalTime(),
                LastModifiedBy = string.Empty,
                LastRevision = item.Value.Revision,
                SourceRevision = item.Value.SourceRevision,
                IsLocal = true
            };

            selectedGroup.GroupItems.Add(localItem);

            OnItemAdded(localItem);

            Items.Add(localItem);
        }

        // One refresh after the whole list is built.
        Items.IsNotifying = true;
        Items.Refresh();
    }

    /// <summary>
    /// Attaches context-menu entries by node type and returns the same item. Each lambda captures
    /// the item, and the CanExecute lambdas are re-evaluated on every call. In the definition menu,
    /// entries marked IsMultiple call parameterless overloads that act on every selected row in
    /// Items rather than on the clicked item.
    /// </summary>
    private Item OnItemAdded(Item item)
    {
        switch (item.Type)
        {
            case Item.ItemType.Definition:
                item.TreeMenuItems.AddRange(new[]
                {
                    new TreeItemMenuViewModel
                    {
                        // Works on all selected rows; see CanGetLatestVersion for when it is
                        // enabled.
                        Name = "GetLatest",
                        Label = "Get Latest Version",
                        IsMultiple = true,
                        CanExecuteAction = () => CanGetLatestVersion(),
                        ExecuteAction = () => GetLatestVersion(),
                        Description = "Update the local workspace with the latest version."
                    },
                    new TreeItemMenuViewModel
                    {
                        Name = "History",
                        Label = "History...",
                        CanExecuteAction = () => !item.IsLocal,
                        ExecuteAction = () => History(item),
                        Description = "View the history of publishes."
                    },
                    new TreeItemMenuViewModel
                    {
                        Name = "CompareWorkspace",
                        Label = "Compare with Workspace Version",
                        CanExecuteAction = () => CanCompare(item, false),
                        ExecuteAction = () => Compare(item, false),
                        Description = "Compare local changes against the version of the local workspace."
                    },
                    new TreeItemMenuViewModel
                    {
                        Name = "CompareLatest",
                        Label = "Compare with Latest Version",
                        CanExecuteAction = () => CanCompare(item, true),
                        ExecuteAction = () => Compare(item, true),
                        Description = "Compare local changes against the latest version."
                    },
                    new TreeItemMenuViewModel
                    {
                        Name = "Clone",
                        Label = "Clone...",
                        CanExecuteAction = () => CanClone(item),
                        ExecuteAction = () => Clone(item),
                        Description = "Clone the Application to another Developer Group."
                    },
                    new TreeItemMenuViewModel
                    {
                        Name = "Merge",
                        Label = "Merge...",
                        CanExecuteAction = () => CanMerge(item),
                        ExecuteAction = () => Merge(item),
                        Description = "Merge the Application to another Developer Group."
                    },
                    new TreeItemMenuViewModel
                    {
                        Name = "MergeRelease",
                        Label = "Merge Release...",
                        CanExecuteAction = () => CanMergeRelease(item),
                        ExecuteAction = () => MergeRelease(item),
                        Description = "Merge the Application to another Release Group."
                    },
                    new TreeItemMenuViewModel
                    {
                        Name = "Undo",
                        Label = "Undo Changes...",
                        IsMultiple = true,
                        CanExecuteAction = () => CanUndo(),
                        ExecuteAction = () => Undo(),
                        Description = "Undo local changes and update to the latest version."
                    },
                    new()
                    {
                        IsSeparator = true,
                        IsMultiple = true
                    },
                    new TreeItemMenuViewModel
                    {
                        Name = "Find",
                        Label = "Find...",
                        IsMultiple = true,
                        CanExecuteAction = () => CanFind(),
                        ExecuteAction = () => Find(),
                        Description = "Search for keywords within the Application Definition."
                    },
                    new TreeItemMenuViewModel()
                    {
                        Name = "Install",
                        Label = "Install...",
                        IsMultiple = true,
                        CanExecuteAction = () => CanInstall(),
                        ExecuteAction = () => Install(),
                        Description = "Install the Application to an environment."
                    },
                    new()
                    {
                        Name = "View Install Revisions",
                        Label = "View Install Revisions...",
                        IsMultiple = false,
                        CanExecuteAction = () => CanViewInstallRevisions(item),
                        ExecuteAction = () => ViewInstallRevisions(item),
                        Description = "View revisions installed to an environment."
                    },
                    new()
                    {
                        IsSeparator = true
                    },
                    new TreeItemMenuViewModel()
                    {
                        Name = "NewPublishRequest",
                        Label = "New Publish Request...",
                        IsMultiple = true,
                        CanExecuteAction = () => CanGatedPublish(),
                        ExecuteAction = () => Publish(true),
                        Description = "Create a request to publish the Application pending review."
                    },
                    new TreeItemMenuViewModel
                    {
                        Name = "Publish",
                        Label = "Publish...",
                        IsMultiple = true,
                        CanExecuteAction = () => CanPublish(),
                        ExecuteAction = () => Publish(),
                        Description = "Publish the Application."
                    },
                    new TreeItemMenuViewModel
                    {
                        Name = "Unpublish",
                        Label = "Unpublish...",
                        CanExecuteAction = () => CanUnpublish(item),
                        ExecuteAction = () => Unpublish(item),
                        Description = "Unpublish the Application."
                    },
                    new()
                    {
                        IsSeparator = true
                    },
                    new TreeItemMenuViewModel()
                    {
                        Name = "OpenInNewProject",
                        Label = "Open in New Project...",
                        IsMultiple = true,
                        CanExecuteAction = () => CanOpenInNewProject(),
                        ExecuteAction = async () => await OpenInNewProject(),
                        Description = "Open the Application in a new Project."
                    },
                    new TreeItemMenuViewModel()
                    {
                        Name = "OpenInCurrentProject",
                        Label = "Open in Current Project",
                        IsMultiple = true,
                        CanExecuteAction = () => CanOpenInCurrentProject(),
                        ExecuteAction = async () => await OpenInCurrentProject(),
                        Description = "Open the Application in the current Project."
                    },
                    new()
                    {
                        Name = "OpenInFileExplorer",
                        Label = "Open Folder in File Explorer",
                        CanExecuteAction = () => CanOpenInFileExplorer(item),
                        ExecuteAction = () => OpenInFileExplorer(item),
                        Description = "Open File Explorer where the Application is located."
                    }
                });
                // Definition menu done. Per-item entries (History, Compare, Clone, Merge,
                // Unpublish, View Install Revisions, Open Folder) use the captured item.
                break;
            case Item.ItemType.DevGroup:
            case Item.ItemType.ReleaseGroup:
                item.TreeMenuItems.AddRange(new[]
                {
                    new TreeItemMenuViewModel()
                    {
                        // Group-level get latest is enabled whenever a workspace path is set,
                        // without checking whether anything is out of date.
                        Name = "GetLatest",
                        Label = "Get Latest Version",
                        CanExecuteAction = () => !string.IsNullOrEmpty(Settings.Settings.Workspace),
                        ExecuteAction = () => GetLatestVersion(item),
                        Description = "Update the local workspace with the latest version."
                    },
                    null,
                    new TreeItemMenuViewModel()
                    {
                        Name = "Find",
                        Label = "Find...",
                        CanExecuteAction = () => CanFind(item),
                        ExecuteAction = () => Find(item),
                        Description = "Search for keywords within the Application Definitions."
                    },
                    new TreeItemMenuViewModel()
                    {
                        Name = "Install",
                        Label = "Install...",
                        CanExecuteAction = () => CanInstall(item),
                        ExecuteAction = () => Install(item),
                        Description = "Install the Applications to an environment."
                    },
                    null,
                    new TreeItemMenuViewModel()
                    {
                        Name = "NewPublishRequest",
                        Label = "New Publish Request...",
                        IsMultiple = true,
                        CanExecuteAction = () => CanGatedPublish(),
                        ExecuteAction = () => Publish(item, true),
                        Description = "Create a request to publish the Applications pending review."
                    },
                    new TreeItemMenuViewModel()
                    {
                        Name = "Publish",
                        Label = "Publish...",
                        CanExecuteAction = () => CanPublish(item),
                        ExecuteAction = () => Publish(item),
                        Description = "Publish the Applications."
                    },
                    null,
                    new TreeItemMenuViewModel()
                    {
                        Name = "UndoAll",
                        Label = "Undo All...",
                        CanExecuteAction = () => CanUndo(item),
                        ExecuteAction = () => Undo(item),
                        Description = "Undo local changes and update to the latest version."
                    }
                });
                // Group menus pass the group node itself, and the actions then work over its
                // GroupItems cache.
                break;
            case Item.ItemType.Organization:
            case Item.ItemType.Release:
                item.TreeMenuItems.AddRange(new[]
                {
                    new TreeItemMenuViewModel()
                    {
                        // Organizations and releases only offer get latest, which walks their
                        // child dev groups.
                        Name = "GetLatest",
                        Label = "Get Latest Version",
                        CanExecuteAction = () => !string.IsNullOrEmpty(Settings.Settings.Workspace),
                        ExecuteAction = () => GetLatestVersion(item),
                        Description = "Update the local workspace with the latest version."
                    }
                });
                break;
        }

        return item;
    }

    #region Get Latest

    private bool CanGetLatestVersion()
    {
        if (!Shell.ApplicationService.WorkspaceService.HasWorkspace) { return false; }

        // Every selected row must be behind the repository and not local-only. With nothing
        // selected, All returns true and the entry stays enabled.
        return Items.Where(i => i.IsSelected).All(i => i.HasLatest == "No" && !i.IsLocal);
    }

    /// <summary>
    /// Group-level get latest. It collects every repository definition whose current revision
    /// differs from the workspace revision, including ones with no local copy. It overwrites
    /// unmodified or missing local copies, tries to auto-merge modified ones, queues unresolved
    /// conflicts for a prompt, and then reloads the group. Only the four group types do anything.
    /// </summary>
    private void GetLatestVersion(Item item)
    {
        if (item.Type == Item.ItemType.Release ||
            item.Type == Item.ItemType.DevGroup ||
            item.Type == Item.ItemType.ReleaseGroup ||
            item.Type == Item.ItemType.Organization)
        {
            if (item.Type == Item.ItemType.Release || item.Type == Item.ItemType.Organization)
            {
                // Release and organization levels span several dev groups, so they ask for
                // confirmation first.
                if (!Shell.ShowQuestion("Application Repository Explorer",
                        "This level will get latest of all application definitions in child groups, are you sure?"))
                {
                    return;
                }
            }

            ConflictsPromptViewModel conflictPrompt = null;

            IoC.Get<ShellViewModel>().ShowProgress("Application Repository Explorer", "Getting Latest...", async () =>
            {
                var defs = new List<AppRepository.Client.Model.Definition>();

                if (item.Type is Item.ItemType.DevGroup or Item.ItemType.ReleaseGroup)
                {
                    var workspaceDefinitions = (await Shell.ApplicationService.WorkspaceService.GetWorkspaceDefinitionsAsync(item.Name))
                        .ToDictionary(wd => wd.Name);

                    defs.AddRange((await Shell.ApplicationService.GetAppDefinitionsAsync(item.Name)).Where(
                        d =>
                        {
                            workspaceDefinitions.TryGetValue(d.Name, out var workspaceDef);
                            // The null-conditional makes a definition with no workspace copy
                            // compare as different, so it is fetched.
                            return workspaceDef?.Revision != d.CurrentAppRevisionId;
                        }));
                }
                else if (item.Type == Item.ItemType.Release || item.Type == Item.ItemType.Organization)
                {
                    // Each child is a dev-group node; its name is used for both the workspace
                    // lookup and the repository lookup.
                    foreach (var childItem in item.Children)
                    {
                        var workspaceDefinitions = (await Shell.ApplicationService.WorkspaceService.GetWorkspaceDefinitionsAsync(childItem.Name))
                            .ToDictionary(wd => wd.Name);

                        defs.AddRange((await Shell.ApplicationService.GetAppDefinitionsAsync(childItem.Name)).Where(
                            d =>
                            {
                                workspaceDefinitions.TryGetValue(d.Name, out var workspaceDef);
                                return workspaceDef?.Revision != d.CurrentAppRevisionId;
                            }));
                    }
                }

                var count = defs.Count;

                for (var i = 0; i < count; i++)
                {
                    var def = defs[i];

                    // Progress is 1-based, so the second of five definitions reports (2, 5) with
                    // the definition name on the second line.
                    EventAggregator.PublishOnCurrentThread(new ProgressEventMessage(i + 1, count) { Text = "Getting latest...\r\n" + def.Name });

                    var definition = await Shell.ApplicationService.GetAppDefinitionAsync(def.Name, def.DevGroup);

                    var workspaceDefinition = await Shell.ApplicationService.WorkspaceService.GetWorkspaceDefinitionAsync(def.DevGroup, def.Name);

                    // A missing or untouched local copy is replaced outright. Only a user-modified
                    // copy goes through conflict handling.
                    if (workspaceDefinition == null || !Shell.ApplicationService.WorkspaceService.HasUserModified(workspaceDefinition))
                    {
                        await Shell.ApplicationService.WorkspaceService.AddUpdateDefinitionAsync(definition.DevGroup, definition.Name, definition.AppRevisionId, null, definition.Content, true, true);
                    }
                    else
                    {
                        // The auto-resolve is tried with the local base revision and the incoming
                        // revision. Only when it returns false is a manual conflict queued.
                        if (!await Shell.ApplicationService.AutoResolveConflict(def.Name, def.DevGroup, workspaceDefinition.Revision, definition.AppRevisionId))
                        {
                            // The prompt is created lazily, so it exists only when at least one
                            // conflict is queued.
                            conflictPrompt ??= new ConflictsPromptViewModel();

                            conflictPrompt.AddConflict(def.Name, def.DevGroup, definition.AppRevisionId, def.DevGroup,
                                                       workspaceDefinition.Revision,
                                                       async (type) =>
                                                       {
                                                           // Runs later, when the user picks a resolution: it
                                                           // fetches the repository content at the workspace's
                                                           // base revision as the common source for
                                                           // HandleConflict.
                                                           var getSource =
                                                               await Shell.ApplicationService.GetAppDefinitionAsync(
                                                                   workspaceDefinition.Name,
                                                                   workspaceDefinition.DevGroup,
                                                                   workspaceDefinition.Revision);

                                                           return await Shell.ApplicationService.HandleConflict(type,
                                                                   def.Name, def.DevGroup, false,
                                                                   definition.AppRevisionId,
                                                                   definition.Content, def.DevGroup, true,
                                                                   getSource);
                                                       });
                        }
                    }
                }
            }, 0, true);

            // The prompt opens only when the conflict list is non-empty.
            if (conflictPrompt is { Conflicts.Count: > 0 })
            {
                IoC.Get<ShellViewModel>().ShowInput("Conflicts", "Resolve conflicts:",
                                                    null, null, conflictPrompt, null);
            }

            if (SelectedGroup?.Name == item.Name)
            {
                // Setting null first forces the setter to run even though the same node is already
                // selected, which clears its caches and reloads Items.
                SelectedGroup = null;
                SelectedGroup = item;
            }
        }
    }

    /// <summary>
    /// Per-row get latest over the selected rows in Items. It stops at the first definition the
    /// repository cannot return. Unmodified rows are overwritten and conflicts are queued as in the
    /// group version, and each row's WorkspaceDefinition is re-read afterwards.
    /// </summary>
    private void GetLatestVersion()
    {
        ConflictsPromptViewModel conflictPrompt = null;

        IoC.Get<ShellViewModel>().ShowProgress("Application Repository Explorer", "Getting Latest...",
                           async () =>
                           {
                               foreach (var item in Items.Where(i => i.IsSelected))
                               {
                                   var devGroup = item.Parent;

                                   var def =
                                       await Shell.ApplicationService.GetAppDefinitionAsync(item.Name,
                                           devGroup.Name);

                                   if (def == null)
                                   {
                                       Shell.ShowError(
                                           $"The Application Repository could not find in the DevGroup '{devGroup}' the Application '{item.Name}'");
                                       // Break, not continue: the remaining selected rows are
                                       // skipped after this error.
                                       break;
                                   }

                                   var workspaceDefinition = item.WorkspaceDefinition;

                                   if (workspaceDefinition == null || !Shell.ApplicationService.WorkspaceService.HasUserModified(workspaceDefinition))
                                   {
                                       await Shell.ApplicationService.WorkspaceService.AddUpdateDefinitionAsync(
                                           def.DevGroup, def.Name,
                                           def.AppRevisionId, null,
                                           def.Content, true,
                                           true);

                                       // The null assignment guarantees change events before the
                                       // re-read definition is stored.
                                       item.WorkspaceDefinition = null;
                                       item.WorkspaceDefinition =
                                           await Shell.ApplicationService.WorkspaceService
                                                      .GetWorkspaceDefinitionAsync(devGroup.Name,
                                                                                   item.Name);

                                       item.Refresh();
                                   }
                                   else
                                   {
                                       try
                                       {
                                           if (!await Shell.ApplicationService.AutoResolveConflict(def.Name,
                                                   def.DevGroup,
                                                   workspaceDefinition.Revision,
                                                   def.AppRevisionId))
                                           {
                                               conflictPrompt ??= new ConflictsPromptViewModel();

                                               conflictPrompt.AddConflict(def.Name, def.DevGroup,
                                                   def.AppRevisionId, def.DevGroup,
                                                   workspaceDefinition.Revision,
                                                   async (type) =>
                                                   {
                                                       var getSource =
                                                           await Shell.ApplicationService.GetAppDefinitionAsync(
                                                               workspaceDefinition.Name,
                                                               workspaceDefinition.DevGroup,
                                                               workspaceDefinition.Revision);

                                                       return await Shell.ApplicationService.HandleConflict(type,
                                                           def.Name, def.DevGroup, false,
                                                           def.AppRevisionId,
                                                           def.Content, def.DevGroup, true, getSource);
                                                   });
                                           }
                                       }
                                       finally
                                       {
                                           item.WorkspaceDefinition = null;
                                           item.WorkspaceDefinition =
                                               await Shell.ApplicationService.WorkspaceService
                                                          .GetWorkspaceDefinitionAsync(devGroup.Name,
                                                                                       item.Name);

                                           item.Refresh();
                                       }
                                   }
                               }
                           });

        if (conflictPrompt is { Conflicts.Count: > 0 })
        {
            IoC.Get<ShellViewModel>().ShowInput("Conflicts", "Resolve conflicts:",
                                                null, null, conflictPrompt, null);
        }
    }

    #endregion

    #region History

    private void History(Item item)
    {
        // The parent dev group's name, not the row's, identifies the history to show.
        var devGroup = item.Parent;

        var historyPrompt = IoC.Get<HistoryPromptViewModel>();
        historyPrompt.AppName = item.Name;
        historyPrompt.DevGroup = devGroup.Name;

        IoC.Get<ShellViewModel>().ShowInput("History", null, null, null, historyPrompt, null);
    }

    #endregion

    #region Compare

    private bool CanCompare(Item item, bool compareLatest)
    {
        // Local-only rows have no repository side and are excluded, along with rows with no parent
        // or no workspace copy.
        if (item.Parent == null || item.IsLocal) { return false; }

        var workspaceDef = item.WorkspaceDefinition;
        if (workspaceDef == null) { return false; }

        // A modified copy enables both comparisons. An unmodified copy enables only
        // compare-with-latest, and only when it is behind: local revision 4 against repository 6
        // enables CompareLatest and leaves CompareWorkspace disabled.
        if (Shell.ApplicationService.WorkspaceService.HasUserModified(workspaceDef)) { return true; }

        if (compareLatest && item.HasLatest == "No") { return true; }

        return false;
    }

    private void Compare(Item item, bool compareLatest)
    {
        var devGroup = item.Parent;

        // Errors that reach this catch are written to the output pane instead of propagating to
        // the menu handler.
        try
        {
            IoC.Get<ShellViewModel>().ShowProgress("Application Repository Explorer", "Performing compare...", async () =>
                                                    await CompareAsync(item, compareLatest, devGroup));
        }
        catch (Exception ex)
        {
            Shell.Output("Error launching compare: " + ex.Message);
        }
    }

    #endregion

    #region Clone

    private bool CanClone(Item item)
    {
        return false;
    }

    /// <summary>
    /// Targets are publishable, non-release dev groups other than the source, sorted by name. An
    /// empty publishable set shows an error before any prompt.
    /// </summary>
    private async void Clone(Item item)
    {
        var sourceDevGroup = item.Parent;

        var devGroups = (await Shell.ApplicationService.GetDevGroups()).Where(d => d.CanPublish);
        if (!devGroups.Any())
        {
            Shell.ShowError("User belongs to no publishable Developer Groups in the Application Repository.");
            return;
        }

        var promptDevGroupSelection = new PromptSelectionViewModel<string>(devGroups
                                                                           .Where(dg => !dg.IsRelease && dg.Name != sourceDevGroup.Name)
                                                                           .OrderBy(dg => dg.Name).Select(d => d.Name));
        // Preselects the last clone or merge target when one exists.
        if (_lastDevGroup != null) { promptDevGroupSelection.SelectedItem = _lastDevGroup; }

        Shell.ShowInput("Clone", "Choose a Developer Group to clone into:", "The name of the developer group is invalid.", null, promptDevGroupSelection, null);
        if (promptDevGroupSelection.Accepted)
        {
            // The choice is remembered only when the prompt is accepted.
            _lastDevGroup = promptDevGroupSelection.SelectedItem;

            IoC.Get<ShellViewModel>().ShowProgress("Application Repository Explorer", "Performing clone...", async () =>
            {
                await Shell.ApplicationService.WorkspaceService.CloneToDevGroup(sourceDevGroup.Name, item.Name, promptDevGroupSelection.SelectedItem);
            });
        }
    }

    #endregion

    #region Merge

    private bool CanMerge(Item item)
    {
        if (!Shell.ApplicationService.WorkspaceService.HasWorkspace) { return false; }

        // Merging needs a workspace and a definition that exists in the repository.
        return !item.IsLocal;
    }

    private async void Merge(Item item)
    {
        var sourceDevGroup = item.Parent;

        var devGroups = (await Shell.ApplicationService.GetDevGroups()).Where(d => d.CanPublish);
        if (!devGroups.Any())
        {
            Shell.ShowError("User belongs to no publishable Developer Groups in the Application Repository.");
            return;
        }

        // Unlike Clone, release groups stay in the list, so any publishable group other than the
        // source can be the target.
        var promptDevGroupSelection = new PromptSelectionViewModel<string>(devGroups
                                                                          .Where(dg => dg.Name != sourceDevGroup.Name)
                                                                          .OrderBy(dg => dg.Name).Select(d => d.Name));
        if (_lastDevGroup != null) { promptDevGroupSelection.SelectedItem = _lastDevGroup; }

        Shell.ShowInput("Merge", "Choose a Developer Group to merge into:", "The name of the developer group is invalid.", null, promptDevGroupSelection, null);
        if (promptDevGroupSelection.Accepted)
        {
            _lastDevGroup = promptDevGroupSelection.SelectedItem;

            IoC.Get<ShellViewModel>().ShowProgress("Application Repository Explorer", "Performing merge...", async () =>
            {
                await Shell.ApplicationService.WorkspaceService.MergeToDevGroup(sourceDevGroup.Name, item.Name, promptDevGroupSelection.SelectedItem);
            });
        }
    }

    #endregion

    #region Merge Release

    private bool CanMergeRelease(Item item)
    {
        if (!Shell.ApplicationService.WorkspaceService.HasWorkspace) { return false; }

        // Only definitions under a release group are offered a release merge.
        return !item.IsLocal && item.Parent?.Type == Item.ItemType.ReleaseGroup;
    }

    private async void MergeRelease(Item item)
    {
        var sourceDevGroup = item.Parent;

        // The release group name must split on '_' into exactly two parts. For "R5_Sales" the
        // prefix is "R5_", and the candidates are the publishable groups starting with it. A name
        // such as "A_B_C" gives three parts and is rejected.
        var releaseGroup = item.Parent.Name.Split('_');
        if (releaseGroup.Length != 2)
        {
            Shell.ShowError("The selected Developer Group is not a Release Group.");
            return;
        }
        var prefix = releaseGroup[0] + "_";

        var devGroups = (await Shell.ApplicationService.GetDevGroups()).Where(d => d.CanPublish && d.Name.StartsWith(prefix)).ToList();
        if (!devGroups.Any())
        {
            Shell.ShowError("User belongs to no publishable Developer Groups in the Application Repository.");
            return;
        }

        var items = devGroups.Where(dg => dg.Name != sourceDevGroup.Name).OrderBy(dg => dg.Name)
                             .Select(dg => dg.Name).ToList();
        var promptDevGroupSelection = new PromptSelectionViewModel<string>(items);
        if (_lastReleaseDevGroup != null) { promptDevGroupSelection.SelectedItem = _lastReleaseDevGroup; }

        // The alphabetically last candidate is passed as the prompt's final argument.
        Shell.ShowInput("Merge", "Choose a Developer Group to merge into:", "The name of the developer group is invalid.", null, promptDevGroupSelection, items.LastOrDefault());
        if (promptDevGroupSelection.Accepted)
        {
            _lastReleaseDevGroup = promptDevGroupSelection.SelectedItem;

            // An existing local copy in the target group blocks the merge when modified. Otherwise
            // it is removed before merging.
            var workspaceDef = await Shell.ApplicationService.WorkspaceService.GetWorkspaceDefinitionAsync(promptDevGroupSelection.SelectedItem, item.Name);
            if (workspaceDef != null)
            {
                if (Shell.ApplicationService.WorkspaceService.HasUserModified(workspaceDef))
                {
                    Shell.ShowMessage("kBuilder", $"Current changes exist for the target application. Publish or undo changes prior to merging to the release.", MahApps.Metro.IconPacks.PackIconMaterialDesignKind.None);
                    return;
                }

                await Shell.ApplicationService.WorkspaceService.RemoveDefinitionAsync(promptDevGroupSelection.SelectedItem, item.Name);
            }

            IoC.Get<ShellViewModel>().ShowProgress("Application Repository Explorer", "Performing merge...", async () =>
            {
                await Shell.ApplicationService.WorkspaceService.MergeToDevGroup(sourceDevGroup.Name, item.Name, promptDevGroupSelection.SelectedItem);
            });
        }
    }

    #endregion

    #region  Undo

    private bool CanUndo(Item item)
    {
        return true;
    }

    private bool CanUndo()
    {
        // Every selected row needs a parent, and every non-local row must be modified. Local rows
        // always qualify. With nothing selected the loop does not run and the result is true.
        foreach (var item in Items.Where(i => i.IsSelected))
        {
            if (item.Parent == null) { return false; }

            if (!item.IsLocal)
            {
                var workspaceDefinition = item.WorkspaceDefinition;
                if (!Shell.ApplicationService.WorkspaceService.HasUserModified(workspaceDefinition)) { return false; }
            }
        }

        return true;
    }

    /// <summary>
    /// Group-level undo after one confirmation. Local-only definitions are removed from the
    /// workspace and from Items. Modified ones are replaced by the repository's latest content, and
    /// open project apps are told to refresh their status icons.
    /// </summary>
    private void Undo(Item item)
    {
        var result = IoC.Get<ShellViewModel>().ShowQuestion("Undo", "The application(s) will be reverted to the latest repository version. Are you sure?");
        if (!result) { return; }

        // Group menus pass the group node itself, so devGroup is normally the item.
        var devGroup = item.Type == Item.ItemType.Definition ? item.Parent : item;

        IoC.Get<ShellViewModel>().ShowProgress("Application Repository Explorer", "Performing undo...", async () =>
        {
            // Items.Remove below changes Items, not GroupItems, so this loop's enumeration is
            // unaffected.
            foreach (var childItem in item.GroupItems)
            {
                if (childItem.IsLocal)
                {
                    await Shell.ApplicationService.WorkspaceService.RemoveDefinitionAsync(devGroup.Name, childItem.Name);

                    Items.Remove(childItem);

                    continue;
                }

                var workspaceDefinition = childItem.WorkspaceDefinition;

                if (Shell.ApplicationService.WorkspaceService.HasUserModified(workspaceDefinition))
                {
                    var def = await IoC.Get<ApplicationService>().GetAppDefinitionAsync(childItem.Name, devGroup.Name);

                    if (def != null)
                    {
                        childItem.WorkspaceDefinition = null;
                        // The definition returned by AddUpdateDefinitionAsync becomes the row's
                        // copy. Assigning null first forces the change events.
                        childItem.WorkspaceDefinition =
                            await Shell.ApplicationService.WorkspaceService.AddUpdateDefinitionAsync(
                                devGroup.Name, childItem.Name,
                                def.AppRevisionId, null, def.Content, true,
                                true);
                        // SourceRevision is reset from the repository so the row no longer shows
                        // the local merge source.
                        childItem.SourceRevision = def.SourceAppRevisionId;

                        childItem.Refresh();

                        IoC.Get<ProjectExplorer.IProjectExplorer>().Project?.Apps.Apply(a => a.NotifyOfPropertyChange("StatusIconSource"));
                    }
                }
            }
        });
    }

    private async void Undo()
    {
        var result = IoC.Get<ShellViewModel>().ShowQuestion("Undo",
            "The application(s) will be reverted to the latest repository version. Are you sure?");

        if (!result) return;

        // Awaited so the confirmation and the undo run in order.
        await UndoAsync();
    }

    /// <summary>
    /// Reverts every selected row in Items to the repository's latest content, whether or not it is
    /// modified, and removes local-only rows entirely. Passing refresh false skips the per-row
    /// refresh and project notification; the publish paths use that because they reload afterwards.
    /// </summary>
    private Task UndoAsync(bool refresh = true)
    {
        return IoC.Get<ShellViewModel>().ShowProgressAsync("Application Repository Explorer", "Performing undo...", async () =>
        {
            // Iterates over an array copy because Items.Remove inside the loop would otherwise
            // change the collection being enumerated.
            foreach (var item in Items.Where(i => i.IsSelected).ToArray())
            {
                if (item.IsLocal)
                {
                    // Local-only rows have no repository parent to consult, so the dev group comes
                    // from their workspace copy.
                    await Shell.ApplicationService.WorkspaceService.RemoveDefinitionAsync(item.WorkspaceDefinition.DevGroup,
                                                                                           item.Name);

                    Items.Remove(item);

                    continue;
                }

                var devGroup = item.Parent;

                var def = await IoC.Get<ApplicationService>().GetAppDefinitionAsync(item.Name, devGroup.Name);

                // When the repository returns no definition, the row is left unchanged.
                if (def != null)
                {
                    item.WorkspaceDefinition = null;
                    item.WorkspaceDefinition = await Shell.ApplicationService.WorkspaceService.AddUpdateDefinitionAsync(devGroup.Name, item.Name, def.AppRevisionId, null, def.Content, true, true);
                    item.SourceRevision = def.SourceAppRevisionId;

                    if (refresh)
                    {
                        item.Refresh();
                        IoC.Get<ProjectExplorer.IProjectExplorer>().Project?.Apps.Apply(a => a.NotifyOfPropertyChange("StatusIconSource"));
                    }
                }
            }
        });
    }

    #endregion

    #region Publish

    private bool CanPublish(Item item)
    {
        return false;
    }

    private bool CanGatedPublish()
    {
        return false;
    }

    private bool CanPublish()
    {
        return false;
    }

    /// <summary>
    /// Publishes either one definition or, for a group node, every local-only or modified
    /// definition in its GroupItems. The review gate comes from forceGated or the item's own flag,
    /// and a project is required when the target is a release group. The list is reloaded
    /// afterwards with the published name reselected.
    /// </summary>
    private async void Publish(Item item, bool forceGated = false)
    {
        var devGroup = item.Type == Item.ItemType.Definition ? item.Parent : item;

        // The dev group's repository record decides below whether release rules apply.
        var getDevGroup = await Shell.ApplicationService.GetDevGroup(devGroup.Name);

        var publishPromptViewModel = IoC.Get<PublishPromptViewModel>();
        publishPromptViewModel.ShowDevGroup = false;
        publishPromptViewModel.IsProjectRequired = devGroup.Type == Item.ItemType.ReleaseGroup;
        publishPromptViewModel.IsWorkItemNumberVisible = await Shell.ApplicationService.CanProvideWorkItemDetails();
        publishPromptViewModel.IsGated = forceGated || item.IsGated;

        Shell.ShowInput("Publish to Application Repository (" + devGroup.Name + ")", null, null, null, publishPromptViewModel, null);
        if (!publishPromptViewModel.Accepted) { return; }

        IoC.Get<ShellViewModel>().ShowProgress("Application Repository Explorer", "Publishing...", async () =>
        {
            var apps = new List<(string, string, string, long, long?)>();

            if (item.Type != Item.ItemType.Definition)
            {
                foreach (var childItem in item.GroupItems)
                {
                    var workspaceDefinition = childItem.WorkspaceDefinition;

                    // Unchanged repository-backed definitions are skipped, so only adds and edits
                    // are sent.
                    if (!childItem.IsLocal && !Shell.ApplicationService.WorkspaceService.HasUserModified(workspaceDefinition)) { continue; }

                    // Publishing into a release other than "Main" requires every definition to
                    // carry a source revision from a merge. The first one without it aborts the
                    // whole publish, and nothing is sent.
                    if (getDevGroup.IsRelease && getDevGroup.Release != "Main" && !workspaceDefinition.SourceRevision.HasValue)
                    {
                        Shell.ShowError(workspaceDefinition.DevGroup + " with application '" + workspaceDefinition.Name + "' has no source revision. Publishing is only allowed to a Release from a merge.");
                        return;
                    }

                    var content = await FileHelper.ReadContents(workspaceDefinition.FullPath);
                    // Tuple order is dev group, name, file content, workspace base revision,
                    // source revision.
                    apps.Add((devGroup.Name, workspaceDefinition.Name, content, workspaceDefinition.Revision, workspaceDefinition.SourceRevision));
                }
            }
            else
            {
                var workspaceDefinition = item.WorkspaceDefinition;

                if (getDevGroup.IsRelease && getDevGroup.Release != "Main" && !workspaceDefinition.SourceRevision.HasValue)
                {
                    Shell.ShowError(workspaceDefinition.DevGroup + " with application '" + workspaceDefinition.Name + "' has no source revision. Publishing is only allowed to a Release from a merge.");
                    return;
                }

                var content = await FileHelper.ReadContents(workspaceDefinition.FullPath);
                apps.Add((devGroup.Name, workspaceDefinition.Name, content, workspaceDefinition.Revision, workspaceDefinition.SourceRevision));
            }

            // After a successful gated publish the local edits await review, so the workspace is
            // reverted. UndoAsync acts on the currently selected rows in Items, not on this item.
            if (await Shell.ApplicationService.PublishApps(apps, publishPromptViewModel.Comment, publishPromptViewModel.WorkItemNumber.Value,
                                                           publishPromptViewModel.SelectedProject?.ProjectId, publishPromptViewModel.IsGated,
                                                           publishPromptViewModel.Title)
                && publishPromptViewModel.IsGated)
            {
                await UndoAsync(false);
            }

            var selectedGroup = SelectedGroup;
            selectedGroup.GroupItems?.Clear();
            // The null assignment runs the setter, which clears Items. The group is then restored
            // without the setter and reloaded with an awaited call, so the published name can be
            // reselected once Items is full.
            SelectedGroup = null;
            _selectedGroup = selectedGroup;
            await OnGroupSelectedAsync();

            foreach (var listItem in Items)
            {
                if (listItem.Name == item.Name) { listItem.IsSelected = true; }
            }

            // Open project apps refresh to reflect the new revisions.
            IoC.Get<ProjectExplorer.IProjectExplorer>().Project?.Apps.Apply(a => a.Refresh());
        });
    }

    /// <summary>
    /// Publishes the selected rows of the current group. Gated and ungated definitions cannot be
    /// mixed unless forceGated is set: with two selected, one gated, the publish is refused. The
    /// whole tree is rebuilt afterwards.
    /// </summary>
    private async void Publish(bool forceGated = false)
    {
        var devGroup = SelectedGroup.Name;

        var getDevGroup = await Shell.ApplicationService.GetDevGroup(devGroup);

        var publishPromptViewModel = IoC.Get<PublishPromptViewModel>();
        publishPromptViewModel.ShowDevGroup = false;
        // A null group record is treated as not a release for the prompt.
        publishPromptViewModel.IsProjectRequired = getDevGroup?.IsRelease ?? false;
        publishPromptViewModel.IsWorkItemNumberVisible = await Shell.ApplicationService.CanProvideWorkItemDetails();
        publishPromptViewModel.IsGated = forceGated || Items.Any(i => i.IsSelected && i.IsGated);

        if (!forceGated && publishPromptViewModel.IsGated)
        {
            if (!Items.Where(i => i.IsSelected).All(i => i.IsGated))
            {
                Shell.ShowError("Publish is not allowed when some applications require review and others do not.");
                return;
            }
        }

        Shell.ShowInput("Publish to Application Repository (" + devGroup + ")", null, null, null, publishPromptViewModel, null);
        if (!publishPromptViewModel.Accepted) { return; }

        IoC.Get<ShellViewModel>().ShowProgress("Application Repository Explorer", "Publishing...", async () =>
        {
            var apps = new List<(string, string, string, long, long?)>();

            foreach (var item in Items.Where(i => i.IsSelected))
            {
                var workspaceDefinition = item.WorkspaceDefinition;

                // Same filter as the group version: unchanged repository-backed rows are skipped.
                if (!item.IsLocal && !Shell.ApplicationService.WorkspaceService.HasUserModified(workspaceDefinition)) { continue; }

                if (getDevGroup.IsRelease && getDevGroup.Release != "Main" && !workspaceDefinition.SourceRevision.HasValue)
                {
                    Shell.ShowError(workspaceDefinition.DevGroup + " with application '" + workspaceDefinition.Name + "' has no source revision. Publishing is only allowed to a Release from a merge.");
                    return;
                }

                var content = await FileHelper.ReadContents(workspaceDefinition.FullPath);
                apps.Add((devGroup, workspaceDefinition.Name, content, workspaceDefinition.Revision, workspaceDefinition.SourceRevision));
            }

            if (await Shell.ApplicationService.PublishApps(apps, publishPromptViewModel.Comment, publishPromptViewModel.WorkItemNumber.Value,
                                                           publishPromptViewModel.SelectedProject?.ProjectId, publishPromptViewModel.IsGated,
                                                           publishPromptViewModel.Title)
                && publishPromptViewModel.IsGated)
            {
                await UndoAsync(false);
            }

            // The full tree reload restores the group and row selections by name.
            RefreshRepoInternal();

            IoC.Get<ProjectExplorer.IProjectExplorer>().Project?.Apps.Apply(a => a.Refresh());
        });
    }

    private bool CanUnpublish(Item item)
    {
        if (item.IsLocal) { return false; }

        // Only definitions directly under an ordinary dev group can be unpublished, and only when
        // the local copy is unmodified. Local-only rows and rows under release groups never
        // qualify.
        if (item is { Type: Item.ItemType.Definition, Parent.Type: Item.ItemType.DevGroup })
        {
            var workspaceDefinition = item.WorkspaceDefinition;
            if (!Shell.ApplicationService.WorkspaceService.HasUserModified(workspaceDefinition)) { return true; }
        }

        return false;
    }

    private void Unpublish(Item item)
    {
        var result = IoC.Get<ShellViewModel>().ShowQuestion("Unpublish", "The application will be removed from the repository and all environments in the developer group. Are you sure?");
        if (!result) { return; }

        var devGroup = item.Parent;

        IoC.Get<ShellViewModel>().ShowProgress("Application Repository Explorer", "Unpublishing...", async () =>
        {
            // The workspace copy is removed only when the repository confirms the unpublish.
            // Reassigning the group then reloads Items without the row.
            if (await IoC.Get<ApplicationService>().Unpublish(item.Name, devGroup.Name))
            {
                await Shell.ApplicationService.WorkspaceService.RemoveDefinitionAsync(devGroup.Name, item.Name);

                var selectedGroup = SelectedGroup;
                SelectedGroup = null;
                SelectedGroup = selectedGroup;
            }
        });
    }

    #endregion

    #region Find

    private bool CanFind()
    {
        // Every selected row must have a workspace file to search. An empty selection returns
        // true.
        foreach (var item in Items.Where(i => i.IsSelected))
        {
            if (item.WorkspaceDefinition == null)
            {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// Searches each selected workspace file line by line for the keyword text, ignoring case. Line
    /// numbers count from 1. Files are read in parallel, so hits from different files arrive in no
    /// fixed order. Each hit links to ExecuteFindItem.
    /// </summary>
    private async void Find()
    {
        var findViewModel = IoC.Get<FindViewModel>();

        var keywords = Shell.ShowInput("Find", "Enter keywords:", "Keywords required.");
        if (string.IsNullOrEmpty(keywords)) { return; }

        findViewModel.IsFinding = true;
        findViewModel.Items.Clear();

        Shell.ShowTool<FindViewModel>();

        await Task.Run(() =>
        {
            Parallel.ForEach(Items.Where(i => i.IsSelected), item =>
            {
                var workspaceDefinition = item.WorkspaceDefinition;
                using (var reader = new StreamReader(workspaceDefinition.FullPath))
                {
                    var lineNumber = 0;
                    while (!reader.EndOfStream)
                    {
                        lineNumber++;
                        var line = reader.ReadLine();
                        if (line.Contains(keywords, StringComparison.OrdinalIgnoreCase))
                        {
                            findViewModel.Items.Add(new(workspaceDefinition, line, lineNumber, ExecuteFindItem));
                        }
                    }
                }
            });
        }).ContinueWith(t => findViewModel.IsFinding = false);
    }

    private bool CanFind(Item item)
    {
        // Only dev and release group nodes have a definition cache to search.
        return item.Type == Item.ItemType.DevGroup || item.Type == Item.ItemType.ReleaseGroup;
    }

    /// <summary>
    /// Group-level find over the cached GroupItems. Rows without a workspace file are skipped, and
    /// matching uses the ordinal, case-sensitive Contains overload.
    /// </summary>
    private async void Find(Item item)
    {
        var findViewModel = IoC.Get<FindViewModel>();

        var keywords = Shell.ShowInput("Find", "Enter keywords:", "Keywords required.");
        if (string.IsNullOrEmpty(keywords)) { return; }

        findViewModel.IsFinding = true;
        findViewModel.Items.Clear();

        Shell.ShowTool<FindViewModel>();

        await Task.Run(() =>
        {
            Parallel.ForEach(item.GroupItems, childItem =>
            {
                var workspaceDefinition = childItem.WorkspaceDefinition;

                if (workspaceDefinition != null)
                {
                    using (var reader = new StreamReader(workspaceDefinition.FullPath))
                    {
                        var lineNumber = 0;
                        while (!reader.EndOfStream)
                        {
                            lineNumber++;

                            var line = reader.ReadLine();

                            if (line == null)
                            {
                                break;
                            }

                            if (line.Contains(keywords))
                            {
                                findViewModel.Items.Add(new(workspaceDefinition, line, lineNumber, ExecuteFindItem));
                            }
                        }
                    }
                }
            });
        }).ContinueWith(t => findViewModel.IsFinding = false);

    }

    /// <summary>
    /// Opens a find hit. With no project it creates one holding just this definition. Otherwise it
    /// reuses an open app with the same name and dev group, or loads it into the current project.
    /// It then opens the document and asks the XML editor to move to the hit's line.
    /// </summary>
    private async void ExecuteFindItem(FindItem findItem)
    {
        var project = IoC.Get<ProjectExplorer.IProjectExplorer>().Project;

        IAppViewModel app = null;

        if (project == null)
        {
            // Passing a definition makes OpenInNewProject load only it and return the loaded app.
            app = await OpenInNewProject(findItem.WorkspaceDefinition);
        }
        else
        {
            app = project.Apps.FirstOrDefault(a =>
                a.Name == findItem.WorkspaceDefinition.Name && a.DevGroup == findItem.DevGroup);

            app ??= await OpenInCurrentProject(findItem.WorkspaceDefinition);
        }

        if (app != null)
        {
            Shell.OpenDocument((IDocument)app);

            // move to the code
            EventAggregator.PublishOnCurrentThread(new XmlEditorSelectLineEventMessage { Line = findItem.Line });
        }
    }

    #endregion

    #region  Install

    private bool CanInstall()
    {
        return false;
    }

    /// <summary>
    /// Lists the user's environments, sorted, for the install prompt. It parses each selected row's
    /// workspace XML into an app model on a background task, skipping rows with no workspace copy,
    /// and hands the list to the prompt.
    /// </summary>
    private async void Install()
    {
        var userEnvironments = await Shell.ApplicationService.GetUserEnvironments();

        var environmentPromptViewModel = new InstallEnvironmentPromptViewModel(userEnvironments.Select(e => e.Name).OrderBy(s => s));

        var apps = new List<App>();

        await Task.Factory.StartNew(() =>
        {
            AppLoader appLoader = new();

            foreach (var item in Items.Where(i => i.IsSelected))
            {
                var workspaceDefinition = item.WorkspaceDefinition;
                if (workspaceDefinition != null)
                {
                    var app = appLoader.CreateFromXml(System.Xml.Linq.XDocument.Load(workspaceDefinition.FullPath).Root);
                    apps.Add(app);
                }
            }
        });

        environmentPromptViewModel.GalnelioApps = apps;

        Shell.ShowInput(Settings.Settings.Username + " Environments", null, null, null, environmentPromptViewModel, null);
    }

    private bool CanInstall(Item item)
    {
        return false;
    }

    /// <summary>
    /// Group nodes install every cached definition that has a workspace file. A single definition
    /// installs only its own file, with no workspace-copy check.
    /// </summary>
    private async void Install(Item item)
    {
        var userEnvironments = await Shell.ApplicationService.GetUserEnvironments();

        var environmentPromptViewModel = new InstallEnvironmentPromptViewModel(userEnvironments.Select(e => e.Name).OrderBy(s => s));

        var apps = new List<App>();

        if (item.Type != Item.ItemType.Definition)
        {
            await Task.Factory.StartNew(() =>
            {
                AppLoader appLoader = new();

                foreach (var childItem in item.GroupItems)
                {
                    var workspaceDefinition = childItem.WorkspaceDefinition;
                    if (workspaceDefinition != null)
                    {
                        var app = appLoader.CreateFromXml(System.Xml.Linq.XDocument.Load(workspaceDefinition.FullPath).Root);
                        apps.Add(app);
                    }
                }
            });
        }
        else
        {
            var workspaceDefinition = item.WorkspaceDefinition;

            await Task.Factory.StartNew(() =>
            {
                AppLoader appLoader = new();
                var app = appLoader.CreateFromXml(System.Xml.Linq.XDocument.Load(workspaceDefinition.FullPath).Root);
                apps.Add(app);
            });
        }

        environmentPromptViewModel.GalnelioApps = apps;

        Shell.ShowInput(Settings.Settings.Username + " Environments", null, null, null, environmentPromptViewModel, null);
    }

    #endregion

    #region View Install Revisions

    private bool CanViewInstallRevisions(Item item)
    {
        // Needs a workspace copy, because the root name is read from it.
        if (item.WorkspaceDefinition == null) { return false; }

        return true;
    }

    /// <summary>
    /// Disables the project and this pane while it runs. It picks an environment, signs in if
    /// needed, reads the definition's root name, picks a domain and fetches the compiled
    /// application info. The comma-separated revision list is then shown. The finally block always
    /// signs out and re-enables, including after early returns and cancellations.
    /// </summary>
    private async void ViewInstallRevisions(Item item)
    {
        var devGroup = item.Type == Item.ItemType.Definition ? item.Parent : item;

        var projectExplorer = IoC.Get<ProjectExplorer.IProjectExplorer>();
        if (projectExplorer.Project != null) { projectExplorer.Project.IsEnabled = false; }

        var environment = IoC.Get<Environment.Environment>();

        IsEnabled = false;

        try
        {
            var userEnvironments = await Shell.ApplicationService.GetUserEnvironments();

            var environmentPrompt = new EnvironmentPromptViewModel(userEnvironments.Select(e => e.Name).OrderBy(s => s));
            Shell.ShowInput("Environments", null, "Environment is required.", null, environmentPrompt, null);
            if (!environmentPrompt.Accepted) { return; }

            if (!environment.SignedIn) { await environment.SignInAsync(); }
            // A failed or cancelled sign-in stops the flow; the finally block still runs.
            if (!environment.SignedIn) { return; }

            var topLevelName =
                await Shell.ApplicationService.GetRootNameFromDefinitionAsync(item.WorkspaceDefinition);

            var username = Settings.Settings.EnvironmentUsername(environmentPrompt.SelectedEnvironment);

            var domainsPrompt = new Environment.DomainsPromptViewModel(environment);

            Shell.ShowInput(username + " Domains", null, "Domain is required.", null, domainsPrompt, null);

            if (!domainsPrompt.Accepted) { return; }

            var domain = domainsPrompt.SelectedDomain.Resource;

            var installedInfo =
                await Shell.ApplicationService.GetCompiledApplicationInfoAsync(topLevelName, domain);

            // Null means nothing is installed under this root name in the chosen domain.
            if (installedInfo == null)
            {
                Shell.ShowMessage("Application Repository Explorer", "No base application installed with that name.", PackIconMaterialDesignKind.None);
                return;
            }

            var viewModel = IoC.Get<InstallRevisionsPromptViewModel>();
            viewModel.DevGroup = devGroup.Name;
            viewModel.AppName = item.Name;
            viewModel.InstalledAppDef = installedInfo.AppDef;

            // Each comma-separated entry is split on '#', and its second part is parsed as a
            // number. "alpha#12,beta#15" gives ("alpha", 12) and ("beta", 15); an entry without
            // '#' or with a non-numeric second part throws.
            var revisions = installedInfo.Revisions.Split(',').Select(s =>
            {
                var info = s.Split('#');

                return new InstallRevisionsPromptViewModel.Revision(viewModel, info[0], long.Parse(info[1]));
            });
            viewModel.Revisions = new ObservableCollection<InstallRevisionsPromptViewModel.Revision>(revisions);

            Shell.ShowInput("Install Revisions", null, null, null, viewModel, null);
        }
        catch (PlatformNotAvailableException)
        {
            Shell.ShowError("The environment needs a future update for this feature to be available.");
            return;
        }
        finally
        {
            // Sign-out runs even when the environment was already signed in before this method.
            environment.SignOut();

            if (projectExplorer.Project != null) { projectExplorer.Project.IsEnabled = true; }

            IsEnabled = true;
        }
    }

    #endregion

    private bool CanOpenInNewProject()
    {
        // Every selected row needs a workspace copy. With nothing selected, All returns true.
        return Items.Where(i => i.IsSelected).All(i => i.WorkspaceDefinition != null);
    }

    /// <summary>
    /// Replaces the current project with a new named one after the current project agrees to close.
    /// All documents except IRemainOpenViewModel ones are closed. With a definition it loads just
    /// that one and returns the app. Otherwise it loads every selected row and returns null.
    /// </summary>
    private async Task<IAppViewModel> OpenInNewProject(WorkspaceService.WorkspaceDefinition workspaceDefinition = null)
    {
        var explorer = IoC.Get<ProjectExplorer.IProjectExplorer>();

        var canClose = true;
        explorer.CanClose(x => { canClose = x; });
        if (!canClose) { return null; }

        var name = Shell.ShowInput("New Project", "Enter a name for the project:", "The name of the project is invalid.",
                                   n => Shell.ApplicationService.IsValidName(n, ' '));
        if (string.IsNullOrEmpty(name)) { return null; }

        // Aborts when any document refuses to close. The old project is replaced only after this
        // succeeds.
        if (!Shell.CloseAllDocuments(d => d is not IRemainOpenViewModel)) { return null; }

        var project = IoC.Get<ProjectViewModel>();
        explorer.Project = project;

        project.Name = name;
        project.TreeIsExpanded = true;

        // The project stays busy and disabled during loading. The finally block restores it on
        // every path, including the early return.
        project.IsBusy = true;
        project.IsEnabled = false;

        try
        {
            var currentAppNumber = 1;

            if (workspaceDefinition != null)
            {
                var viewModel = await LoadAppInProject(workspaceDefinition.Name, workspaceDefinition.DevGroup);
                Shell.EventAggregator.PublishOnUIThread(new ProjectProgressEventMessage
                { PercentComplete = 100 });

                return viewModel;
            }

            var items = Items.Where(i => i.IsSelected).ToArray();
            var appsCount = items.Length;

            foreach (var item in items)
            {
                var devGroup = item.Parent;

                var viewModel = await LoadAppInProject(item.Name, devGroup.Name);

                // The counter advances only on a successful load. With 4 rows where the third
                // fails, the reports are 25, 50, 75 and 75.
                Shell.EventAggregator.PublishOnUIThread(new ProjectProgressEventMessage
                {
                    PercentComplete = (int)(((double)currentAppNumber / (double)appsCount) * 100)
                });

                if (viewModel != null) { currentAppNumber++; }
            }
        }
        finally
        {
            project.IsBusy = false;
            project.IsEnabled = true;
        }

        return null;
    }

    private bool CanOpenInCurrentProject()
    {
        // Needs an open project and workspace copies for all selected rows.
        if (IoC.Get<ProjectExplorer.IProjectExplorer>().Project == null) { return false; }

        return Items.Where(i => i.IsSelected).All(i => i.WorkspaceDefinition != null);
    }

    /// <summary>
    /// Same loading as OpenInNewProject but into the existing project, with no close prompt. It
    /// returns the app only when a single definition is passed.
    /// </summary>
    private async Task<IAppViewModel> OpenInCurrentProject(WorkspaceService.WorkspaceDefinition workspaceDefinition = null)
    {
        var project = IoC.Get<ProjectExplorer.IProjectExplorer>().Project;

        try
        {
            project.IsBusy = true;
            project.IsEnabled = false;

            var currentAppNumber = 1;

            if (workspaceDefinition != null)
            {
                var viewModel = await LoadAppInProject(workspaceDefinition.Name, workspaceDefinition.DevGroup);
                Shell.EventAggregator.PublishOnUIThread(new ProjectProgressEventMessage
                {
                    PercentComplete = 100
                });

                return viewModel;
            }

            else
            {
                var items = Items.Where(i => i.IsSelected).ToArray();
                var appsCount = items.Length;

                foreach (var item in items)
                {
                    var devGroup = item.Parent;

                    var viewModel = await LoadAppInProject(item.Name, devGroup.Name);

                    // Progress is reported as in OpenInNewProject: a failed load leaves the
                    // counter where it was.
                    Shell.EventAggregator.PublishOnUIThread(new ProjectProgressEventMessage
                    {
                        PercentComplete = (int)(((double)currentAppNumber / (double)appsCount) * 100)
                    });

                    if (viewModel != null) { currentAppNumber++; }
                }
            }
        }
        finally
        {
            project.IsBusy = false;
            project.IsEnabled = true;
        }

        return null;
    }

    /// <summary>
    /// Loads one definition from the repository into the open project. A load exception is written
    /// to the output pane and returns null. A loaded app, including an UnloadedAppViewModel, is
    /// added, selected, validated when it is a full AppViewModel, reported, and marks the project
    /// dirty.
    /// </summary>
    private async Task<IAppViewModel> LoadAppInProject(string name, string devGroup)
    {
        var project = IoC.Get<ProjectExplorer.IProjectExplorer>().Project;

        IAppViewModel app;
        try
        {
            app = await Shell.ApplicationService.OpenAppFromRepositoryAsync(name, devGroup, true);
        }
        catch (Exception e)
        {
            Shell.Output("Application '" + name + "' failed to load: " + e.Message, true);
            return null;
        }


        // The add runs on a task inside an AppOpening scope; the scope is disposed once the add
        // completes.
        using (new ApplicationService.AppOpening())
        {
            await Task.Run(() => { project.Apps.Children.Add(app); });
        }

        app.TreeIsSelected = true;

        if (app is AppViewModel appViewModel) { IoC.Get<ValidationService>().ValidateApplication(appViewModel); }

        // An app that failed to parse is still added and returned, with its error written to
        // output, so callers count it as loaded.
        if (app is UnloadedAppViewModel)
        {
            Shell.Output($"Application '{app.Name}' failed to load. {((UnloadedAppViewModel)app).Error}", true);
        }
        else
        {
            Shell.Output($"Application '{app.Name}' loaded.", true);
        }

        project.IsDirty = true;

        return app;
    }

    private bool CanOpenInFileExplorer(Item item)
    {
        return item.WorkspaceDefinition != null;
    }

    private void OpenInFileExplorer(Item item)
    {
        var workspaceDefinition = item.WorkspaceDefinition;

        // The /select switch opens the containing folder with the definition file highlighted; the
        // path is quoted so spaces survive.
        Process.Start("explorer.exe", "/select, \"" + workspaceDefinition.FullPath + "\"");
    }

    #endregion
}
