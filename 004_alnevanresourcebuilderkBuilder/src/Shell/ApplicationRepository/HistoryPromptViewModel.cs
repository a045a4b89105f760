/*
 * Loads the revision history of one application in one developer group and lets the user view,
 * compare, fetch, merge or copy those revisions. OnInitialize fetches the history and the matching
 * workspace definition inside a shell progress call, wrapping each record in a Revision ordered
 * newest first. Each Revision's selection setter re-raises the parent's enablement properties,
 * which count selected rows: two for Compare, one for view, fetch, merge and compare-with-local.
 * AppName and DevGroup must be set before initialization, since the fetch and the title use them.
 * Actions clear IsEnabled while they run, CanClose refuses to close while it is false, and finally
 * blocks set it back.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using Caliburn.Micro;
using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.resourcebuilder.kBuilder.Services;
using MahApps.Metro.IconPacks;

namespace alnevan.resourcebuilder.kBuilder.Shell.ApplicationRepository
{
    /// <summary>
    /// NonShared makes MEF create a new instance for each import, so each opened prompt keeps its
    /// own history and selection.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)][Export(typeof(HistoryPromptViewModel))]
    public class HistoryPromptViewModel : PromptViewModel
    {
        /// <summary>
        /// Starts true and is cleared while an action runs; CanClose reads it to keep the prompt
        /// open during that time.
        /// </summary>
        private bool _isEnabled = true;
        public bool IsEnabled
        {
            get { return _isEnabled; }
            set
            {
                if (_isEnabled != value)
                {
                    _isEnabled = value;
                    NotifyOfPropertyChange("IsEnabled");
                }
            }
        }

        /// <summary>
        /// Workspace copy of this application for DevGroup, or null when there is none. It is
        /// loaded in OnInitialize and replaced by GetRevision, and it gates compare-with-local and
        /// the overwrite question.
        /// </summary>
        private WorkspaceService.WorkspaceDefinition _workspaceDefinition;
        private ObservableCollection<Revision> _revisions;
        public ObservableCollection<Revision> Revisions
        {
            get { return _revisions; }
            set
            {
                if (_revisions != value)
                {
                    _revisions = value;
                    NotifyOfPropertyChange("Revisions");
                    // IsCompareWithLocalEnabled depends on the collection and the workspace
                    // definition, so it is raised when the list is first filled after the fetch.
                    NotifyOfPropertyChange("IsCompareWithLocalEnabled");
                }
            }
        }

        /// <summary>
        /// Wraps one AppRevision row for display and keeps a back-reference to the owning prompt,
        /// so toggling a row can refresh the prompt's buttons.
        /// </summary>
        public sealed class Revision : PropertyChangedBase
        {
            private HistoryPromptViewModel _parent;
            public AppRepository.Client.Model.AppRevision AppRevision { get; private set; }

            private bool _isSelected;
            public bool IsSelected
            {
                get { return _isSelected; }
                set
                {
                    if (_isSelected != value)
                    {
                        _isSelected = value;
                        NotifyOfPropertyChange("IsSelected");
                        // The parent's enablement getters count selected rows on each read, so
                        // every toggle must re-raise them or the buttons keep stale states.
                        _parent.NotifyOfPropertyChange("IsOKEnabled");
                        _parent.NotifyOfPropertyChange("IsViewEnabled");
                        _parent.NotifyOfPropertyChange("IsMergeEnabled");
                        _parent.NotifyOfPropertyChange("IsGetRevisionEnabled");
                        _parent.NotifyOfPropertyChange("IsCompareWithLocalEnabled");
                    }
                }
            }

            public string Comment
            {
                get { return AppRevision.Comment; }
            }

            public long? PublishRequestId
            {
                get { return AppRevision.PublishRequest; }
            }

            public Uri PublishRequestUrl
            {
                get
                {
                    if (PublishRequestId == null)
                    {
                        return null;
                    }

                    // The id is appended to the service URL, e.g. id 42 gives ServiceUrl +
                    // "/PublishRequest/PublishRequest?PublishRequestId=42"; rows without a publish
                    // request yield null.
                    return new Uri(alnevan.resourcebuilder.kBuilder.Services.ApplicationService.ServiceUrl + "/PublishRequest/PublishRequest?PublishRequestId=" + PublishRequestId);
                }
            }

            public long RevisionId
            {
                get { return AppRevision.Revision; }
            }

            public long? SourceRevisionId
            {
                get { return AppRevision.SourceRevision; }
            }

            public string User
            {
                get { return AppRevision.User; }
            }

            public DateTime CreatedTimestamp
            {
                get { return AppRevision.CreatedTimestamp; }
            }

            public Revision(HistoryPromptViewModel parent, AppRepository.Client.Model.AppRevision appRevision)
            {
                _parent = parent;
                // The incoming timestamp is marked as UTC and converted to local time on the
                // passed object itself before it is stored, so every property reading AppRevision
                // sees local time.
                appRevision.CreatedTimestamp = DateTime.SpecifyKind(appRevision.CreatedTimestamp, DateTimeKind.Utc).ToLocalTime();
                AppRevision = appRevision;
            }
        }

        private string _appName;
        public string AppName
        {
            get { return _appName; }
            set
            {
                if (_appName != value)
                {
                    _appName = value;
                    NotifyOfPropertyChange("AppName");
                }
            }
        }
        private string _devGroup;
        public string DevGroup
        {
            get { return _devGroup; }
            set
            {
                if (_devGroup != value)
                {
                    _devGroup = value;
                    NotifyOfPropertyChange("DevGroup");
                }
            }
        }

        public HistoryPromptViewModel()
        {
            // OK runs LaunchCompare through the OK override, and Cancel closes the prompt.
            OKButtonText = "Compare";
            CancelButtonText = "Close";
        }

        protected override void OnInitialize()
        {
            // The base prompt's input field is hidden; this prompt works only through the revision
            // list.
            IsInputVisible = false;

            // Appends " - " and the application name to the existing title.
            DisplayName = DisplayName + " - " + AppName;

            // Fetch the revision history for the application
            IoC.Get<ShellViewModel>().ShowProgress("Application Repository", "Fetching Application History...", async () =>
                {
                    var svc = IoC.Get<ApplicationService>();
                    var revisions = await svc.GetAppDefinitionHistoryAsync(AppName, DevGroup);
                    // The workspace definition is read before the null check, so it is set even
                    // when no history comes back.
                    _workspaceDefinition = await svc.WorkspaceService.GetWorkspaceDefinitionAsync(DevGroup, AppName);
                    if (revisions == null)
                    {
                        // With no history Revisions stays null, and every enablement getter then
                        // yields false through the null-conditional count.
                        return;
                    }

                    // Newest first; Merge relies on this order to find the revision created just
                    // before the selected one.
                    Revisions = new ObservableCollection<Revision>(revisions.OrderByDescending(r => r.CreatedTimestamp).Select(r => new Revision(this, r)));
                }, 1000, false);

            base.OnInitialize();
        }

        /// <summary>
        /// Refuses closing while an action is running; otherwise the base prompt decides.
        /// </summary>
        public override void CanClose(Action<bool> callback)
        {
            if (!IsEnabled)
            {
                callback(false);
                return;
            }

            base.CanClose(callback);
        }

        public bool IsOKEnabled
        {
            // Exactly two selected rows are needed for the Compare button.
            get { return Revisions?.Count(r => r.IsSelected) == 2; }
        }

        public bool IsViewEnabled
        {
            get { return Revisions?.Count(r => r.IsSelected) == 1; }
        }

        public bool IsCompareWithLocalEnabled
        {
            // Needs both a workspace copy and exactly one selected row.
            get { return _workspaceDefinition != null && Revisions?.Count(r => r.IsSelected) == 1; }
        }

        public bool IsMergeEnabled
        {
            get
            {
                // Merging writes to a workspace, so it is unavailable when none exists.
                if (!IoC.Get<ShellViewModel>().ApplicationService.WorkspaceService.HasWorkspace)
                {
                    return false;
                }

                return Revisions?.Count(r => r.IsSelected) == 1;
            }
        }

        public bool IsGetRevisionEnabled
        {
            get
            {
                if (!IoC.Get<ShellViewModel>().ApplicationService.WorkspaceService.HasWorkspace)
                {
                    return false;
                }

                return Revisions?.Count(r => r.IsSelected) == 1;
            }
        }

        /// <summary>
        /// With one row selected this opens a view of that revision through LaunchCompare.
        /// </summary>
        public async void View()
        {
            await LaunchCompare();
        }

        public async void GetRevision()
        {
            var shell = IoC.Get<ShellViewModel>();
            var applicationService = IoC.Get<ApplicationService>();
            // Single throws unless exactly one row is selected; IsGetRevisionEnabled keeps the
            // button off otherwise.
            var revision = Revisions.Where(r => r.IsSelected).Single();

            IsEnabled = false;
            try
            {
                // The overwrite question is asked only when a workspace copy exists and the user
                // has modified it; declining returns and the finally block re-enables the prompt.
                if (_workspaceDefinition != null
                    && applicationService.WorkspaceService.HasUserModified(_workspaceDefinition))
                {
                    if (!shell.ShowQuestion("Existing Changes", "There are local changes to this application and will be overwritten. Are you sure?", PackIconMaterialDesignKind.None, null))
                    {
                        return;
                    }
                }

                var definition = await applicationService.GetAppDefinitionAsync(AppName, DevGroup, revision.AppRevision.Revision);
                // Writes the selected revision's content into the workspace, passing its revision
                // and source revision. The returned definition replaces the cached one, so
                // compare-with-local uses the new copy.
                _workspaceDefinition = await applicationService.WorkspaceService.AddUpdateDefinitionAsync(DevGroup, AppName, revision.AppRevision.Revision, revision.AppRevision.SourceRevision, definition.Content, true, true);
                var explorer = IoC.Get<ApplicationRepositoryExplorerViewModel>();
                var item = explorer.SelectedItem;
                // Points the explorer's selected item at the new workspace definition so the
                // explorer shows the fetched copy.
                item.WorkspaceDefinition = _workspaceDefinition;
            }
            finally
            {
                IsEnabled = true;
            }
        }

        /// <summary>
        /// Merges the selected revision into a developer group chosen by the user, writing
        /// directly, cherry-picking, auto-resolving or falling back to a conflicts prompt.
        /// </summary>
        public void Merge()
        {
            var shell = IoC.Get<ShellViewModel>();
            var applicationService = IoC.Get<ApplicationService>();
            var mergeService = IoC.Get<MergeService>();
            var revision = Revisions.Where(r => r.IsSelected).Single();
            IsEnabled = false;
            try
            {
                // 1) Prompt the user for which Dev Group the change should be merged into.
                var viewModel = new SelectDevGroupViewModel(DevGroup);
                shell.ShowInput("Merge", "Choose a Developer Group to merge into:", "The name of the developer group is invalid.", null, viewModel, null);
                // Closing the developer group dialog without accepting ends the merge; the finally
                // block still re-enables the prompt.
                if (!viewModel.Accepted)
                {
                    return;
                }

                var targetDevGroup = viewModel.SelectedDevGroup.Name;

                // 2) Update the application workspace for the target developer group's definition.
                IoC.Get<ShellViewModel>().ShowProgress("Application Repository Explorer", "Performing merge...", async() =>
                {
                    var workspaceDefinition = await applicationService.WorkspaceService.GetWorkspaceDefinitionAsync(targetDevGroup, AppName);
                    // A non-null SourceRevision on the target's workspace copy marks an
                    // unpublished clone or merge, so the merge is refused with an error.
                    if (workspaceDefinition?.SourceRevision != null)
                    {
                        shell.ShowError(targetDevGroup + " with application '" + AppName + "' has an outstanding clone/merge that has not been published.");
                        return;
                    }

                    var definition = await applicationService.GetAppDefinitionAsync(AppName, DevGroup, revision.AppRevision.Revision);

                    // When the target group has no workspace copy, the selected content is written
                    // as is, with the selected revision given as both revision and source
                    // revision, and no conflict check runs.
                    if (workspaceDefinition == null)
                    {
                        await applicationService.WorkspaceService.AddUpdateDefinitionAsync(targetDevGroup, AppName, revision.AppRevision.Revision, revision.AppRevision.Revision, definition.Content, false, true);
                        return;
                    }

                    // 3) Determine if there is an automatic merge
                    string tempFilePath = null;
                    string sourceContent = null;
                    try
                    {
                        // Because the list is newest first, skipping up to the selected row and
                        // then one more leaves the older rows. E.g. rows 12, 9, 7 with 9 selected
                        // give nextRevision 7.
                        var newRevisions = Revisions.SkipWhile(r => r.AppRevision.Revision != revision.AppRevision.Revision).Skip(1);
                        var nextRevision = newRevisions.FirstOrDefault();
                        var ancestor = await shell.ApplicationService.FindCommonAncestorAsync(AppName, DevGroup, revision.AppRevision.Revision, targetDevGroup);
                        // A cherry-pick is tried only when a common ancestor exists and is not
                        // newer than nextRevision. E.g. ancestor 5 with next 7 passes, and
                        // ancestor 8 with next 7 skips the cherry-pick.
                        if (ancestor != null
                            && nextRevision != null && ancestor.Revision <= nextRevision.AppRevision.Revision)
                        {
                            var newRevisionIds = await shell.ApplicationService.BuildCherryPick(AppName
                                                                                               , ancestor.DevGroupName, ancestor.Revision
                                                                                               , DevGroup, nextRevision.AppRevision.Revision, revision.AppRevision.Revision);

                            // Item1 tells whether the cherry-pick succeeded, and Item2 holds the
                            // path of the file it produced.
                            if (newRevisionIds.Item1)
                            {
                                tempFilePath = newRevisionIds.Item2;
                            }
                        }

                        // Without a cherry-pick result, the full selected content goes to a temp
                        // file so the later steps always have a path to work with.
                        if (tempFilePath == null)
                        {
                            tempFilePath = await FileHelper.WriteTempContent(definition.Content);
                        }

                        // Auto-resolve is tried only with a common ancestor; when it succeeds the
                        // merge ends with no prompt.
                        if (ancestor != null)
                        {
                            var resolved = await shell.ApplicationService.AutoResolveMerge(AppName, DevGroup, tempFilePath, revision.AppRevision.Revision, targetDevGroup, ancestor);
                            if (resolved)
                            {
                                return;
                            }
                        }

                        // There are conflicts. Prompt the user to resolve manually.
                        sourceContent = await FileHelper.ReadContents(tempFilePath);

                        // The content is already read into sourceContent, so the conflict callback
                        // does not depend on the temp file that the finally block deletes.
                        var conflictsViewModel = new ConflictsPromptViewModel();
                        // Registers one conflict whose callback passes the resolution type the
                        // user picks to HandleConflict, along with the source content and the
                        // ancestor.
                        conflictsViewModel.AddConflict(AppName, DevGroup, revision.AppRevision.Revision, targetDevGroup, workspaceDefinition.Revision,
                            type => shell.ApplicationService.HandleConflict(type, AppName, DevGroup, false, revision.AppRevision.Revision, sourceContent, targetDevGroup, false, ancestor));
                        IoC.Get<ShellViewModel>().ShowInput("Conflicts", "Resolve conflicts:", null, null, conflictsViewModel, null);
                    }
                    finally
                    {
                        // Delete the temp file.
                        if(tempFilePath != null)
                        {
                            // Runs on every path out of the merge body, including early returns
                            // and exceptions, so the temp file does not stay behind.
                            await FileHelper.TryDeleteAsync(tempFilePath);
                        }
                    }
                }, 0, false);
            }
            finally
            {
                IsEnabled = true;
            }
        }

        public override async void OK()
        {
            // OK, labeled Compare, compares the two selected revisions.
            await LaunchCompare();
        }

        public void CompareWithLocal()
        {
            var objectService = IoC.Get<WorkspaceService>();
            // First takes the selected row; the button is enabled only when exactly one is
            // selected.
            var revision = this.Revisions.First(r => r.IsSelected);

            // With a compare tool configured, the prompt stays open but disabled during the
            // compare; without one, it is closed through Cancel first.
            if (!string.IsNullOrEmpty(Settings.Settings.CompareTool))
            {
                IsEnabled = false;
            }
            else
            {
                Cancel();
            }

            try
            {
                IoC.Get<ShellViewModel>().ShowProgress("Application Repository Explorer", "Performing compare...", async () =>
                {
                    await objectService.CompareWithRevision(DevGroup, AppName, revision.AppRevision.Revision);
                }, 0, false);
            }
            finally
            {
                IsEnabled = true;
            }
        }

        private async Task LaunchCompare()
        {
            // The query is deferred and evaluated again by Count, Last and First, each against the
            // current selection.
            var selectedRevisions = Revisions.Where(r => r.IsSelected);
            var mergeService = IoC.Get<MergeService>();

            if (!string.IsNullOrEmpty(Settings.Settings.CompareTool))
            {
                IsEnabled = false;
            }
            else
            {
                Cancel();
            }

            try
            {
                // With two rows, Last is the lower row in the list, which is older, and First is
                // newer, so the older revision is passed first. With one row, Last and First are
                // the same row, and it is opened in a view.
                var compare = selectedRevisions.Count() > 1;
                var revision1 = selectedRevisions.Last();
                var revision2 = selectedRevisions.First();

                if (compare)
                {
                    await mergeService.LaunchCompare(revision1.AppRevision, revision2.AppRevision);
                }
                else
                {
                    await mergeService.LaunchView(revision1.AppRevision);
                }
            }
            finally
            {
                IsEnabled = true;
            }
        }

        public void CopyHistoryToClipboard()
        {
            var clipboardService = IoC.Get<WindowsClipboardService>();
            var sb = new StringBuilder();
            // One selected row gives a detail block; zero or several give a table.
            var selectedRevisions = Revisions.Where(r => r.IsSelected).ToList();
            if (selectedRevisions.Count == 1)
            {
                // Copy the 1 selected revision
                var revision = selectedRevisions.First();
                sb.AppendLine($"History for {DevGroup} - {AppName} - Revision {revision.RevisionId}");
                sb.AppendLine();

                // Labels are padded to 17, which is the 15 characters of "Source Revision" plus 2.
                // "SOURCE REVISION:" has 16 characters and gains one space, plus the separator
                // space.
                var len = "Source Revision".Length + 2;
                sb.AppendLine($"{"TIME:".PadRight(len, ' ')} {revision.CreatedTimestamp}");
                sb.AppendLine($"{"SOURCE REVISION:".PadRight(len, ' ')} {revision.SourceRevisionId}");
                sb.AppendLine($"{"USER:".PadRight(len, ' ')} {revision.User}");
                sb.AppendLine("COMMENT:");
                sb.AppendLine(revision.Comment);
            }
            else
            {
                // Copy all of the revisions in the history view.
                if (selectedRevisions.Count == 0)
                {
                    // With nothing selected, all loaded revisions are copied.
                    selectedRevisions = _revisions.ToList();
                }

                sb.AppendLine($"History for {DevGroup} - {AppName}");
                sb.AppendLine();
                if (selectedRevisions.Any())
                {
                    // Widths are measured over all loaded revisions, not only the copied ones,
                    // with a minimum of the header length, plus 1. E.g. the longest id 12345 (5
                    // characters) against "Revision" (8) gives a width of 9, and a null source
                    // revision or user counts as 1 character.
                    var timeWidth = Math.Max("Time".Length , _revisions.Max(o => o.CreatedTimestamp.ToString().Length)) + 1;
                    var revisionWidth = Math.Max("Revision".Length, _revisions.Max(o => o.RevisionId.ToString().Length)) + 1;
                    var sourceWidth = Math.Max("Source Revision".Length, _revisions.Max(o => o.SourceRevisionId?.ToString().Length ?? 1)) + 1;
                    var userWidth = Math.Max("User".Length, _revisions.Max(o => o.User?.Length ?? 1)) + 1;

                    sb.Append($"{"TIME".PadRight(timeWidth, ' ')} ");
                    sb.Append($"{"REVISION".PadRight(revisionWidth, ' ')} ");
                    sb.Append($"{"SOURCE REVISION".PadRight(sourceWidth, ' ')} ");
                    sb.Append($"{"USER".PadRight(userWidth, ' ')} ");
                    sb.AppendLine("COMMENT");

                    sb.Append($"{"".PadRight(timeWidth, '-')} ");
                    sb.Append($"{"".PadRight(revisionWidth, '-')} ");
                    sb.Append($"{"".PadRight(sourceWidth, '-')} ");
                    sb.Append($"{"".PadRight(userWidth, '-')} ");
                    // The comment column has no measured width, so its underline is a fixed 40
                    // dashes.
                    sb.AppendLine("".PadRight(40, '-'));

                    foreach (var revision in selectedRevisions)
                    {
                        sb.Append($"{revision.CreatedTimestamp.ToString().PadRight(timeWidth, ' ')} ");
                        sb.Append($"{revision.RevisionId.ToString().PadRight(revisionWidth, ' ')} ");
                        sb.Append($"{(revision.SourceRevisionId?.ToString() ?? "").PadRight(sourceWidth, ' ')} ");
                        sb.Append($"{(revision.User ?? "").PadRight(userWidth, ' ')} ");
                        // Carriage returns are dropped and line feeds become spaces, so a
                        // multi-line comment stays on its revision's row.
                        sb.AppendLine($"{(revision.Comment ?? "").Replace("\r", "").Replace("\n", " ")}");
                    }
                }
            }

            clipboardService.SetText(sb.ToString(), true);
        }
    }
}
