/*
 * Publishes the app to the application repository, keeps an XML editor view in step with the app,
 * and handles the tree's toolbar and context-menu commands. Apply hands the editor text to
 * BuildAppAsync, which parses it on a background task while holding a lock on the project. It then
 * swaps in the new Resource, rebuilds the children and restores the saved expand and selection
 * state. OnViewLoaded and TryClose attach and detach the editor's TextChanged handler, which sets
 * IsXmlModified. Each Add method prompts for its input, builds a default model object and adds its
 * view model under the matching child collection.
 */
using Caliburn.Micro;
using Gemini.Framework.Commands;
using Gemini.Framework.Menus;
using alnevan.galnelio.app.loader;
using alnevan.galnelio.autosequence;
using alnevan.galnelio.datasource;
using alnevan.galnelio.feature;
using alnevan.galnelio.ui;
using alnevan.galnelio.utility;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Core.Dynamic;
using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.resourcebuilder.kBuilder.ProjectExplorer;
using alnevan.resourcebuilder.kBuilder.Project.App.Action;
using alnevan.resourcebuilder.kBuilder.Project.App.AppConfiguration;
using alnevan.resourcebuilder.kBuilder.Project.App.AppConfiguration.DataTagConfiguration.DataTag;
using alnevan.resourcebuilder.kBuilder.Project.App.AppGroup;
using alnevan.resourcebuilder.kBuilder.Project.App.AttributeGroup;
using alnevan.resourcebuilder.kBuilder.Project.App.AutoSequence;
using alnevan.resourcebuilder.kBuilder.Project.App.Shared.EntityAction;
using alnevan.resourcebuilder.kBuilder.Project.App.Shared.EntityActionList;
using alnevan.resourcebuilder.kBuilder.Project.App.EntityView;
using alnevan.resourcebuilder.kBuilder.Project.App.EntityTransform;
using alnevan.resourcebuilder.kBuilder.Project.App.Event;
using alnevan.resourcebuilder.kBuilder.Project.App.Menu;
using alnevan.resourcebuilder.kBuilder.Project.App.Image;
using alnevan.resourcebuilder.kBuilder.Project.App.Reference;
using alnevan.resourcebuilder.kBuilder.Project.App.Culture;
using alnevan.resourcebuilder.kBuilder.Project.App.PortableView;
using alnevan.resourcebuilder.kBuilder.Shell;
using alnevan.resourcebuilder.kBuilder.Shell.ApplicationRepository;
using alnevan.resourcebuilder.kBuilder.Services;
using MahApps.Metro.IconPacks;
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Xml;
using System.Xml.Linq;

namespace alnevan.resourcebuilder.kBuilder.Project.App
{
    public partial class AppViewModel : DynamicViewModel<alnevan.galnelio.app.App>, IAppViewModel
    {
        public async void PublishApplication()
        {
            // Publishing is refused when any script name in any workflow def's resources exactly
            // equals the name of one of this app's own Scripts.
            if (WorkflowDefs.Any(wd => wd.WorkflowResources.Scripts.Any(s => Scripts.Any(script => script.Name == s.Name))))
            {
                Shell.ShowError("Script(s) can not have the same name defined in the Application and in WorkflowDef resources.");
                return;
            }

            bool hasWarningsOrErrors = false;
            // The assignment inside the condition keeps the validation result, so the publish
            // prompt below can show it through input.HasWarningsOrErrors.
            if (hasWarningsOrErrors = Shell.ValidationService.HasAppWarningsOrErrors(this))
            {
                if (!Shell.ShowQuestion("Publish Application", "There are currently warnings and/or errors in this application. Do you want to continue anyway?", PackIconMaterialDesignKind.AlertCircleOutline, System.Windows.Media.Colors.Yellow))
                    return;
            }

            var devGroup = DevGroup;
            // A null dev group ends publishing without any message.
            var getDevGroup = await Shell.ApplicationService.GetDevGroup(devGroup);
            if (getDevGroup == null)
                return;

            if (WorkspaceDefinition != null)
            {
                // A source revision is required only for release dev groups not named "Main", and
                // only when a workspace definition was loaded. Non-release groups, "Main", and a
                // null WorkspaceDefinition all skip the check.
                if (getDevGroup.IsRelease && getDevGroup.Release != "Main")
                {
                    if (!WorkspaceDefinition.SourceRevision.HasValue)
                    {
                        Shell.ShowError($"{DevGroup} with application '{Name}' has no source revision. Publishing is only allowed to a Release from a merge.");
                        return;
                    }
                }
            }

            // The app definition is matched by name in the dev group. If no definition matches,
            // isGated falls back to false.
            var application = (await Shell.ApplicationService.GetAppDefinitionsAsync(getDevGroup.Name)).FirstOrDefault(d => d.Name == Name);
            var isGated = application?.IsGated ?? false;

            var input = IoC.Get<PublishPromptViewModel>();
            input.ShowDevGroup = false;
            // A project is required only when publishing to a release dev group, and the work item
            // field is shown only if the service can supply work item details.
            input.IsProjectRequired = getDevGroup.IsRelease;
            input.IsWorkItemNumberVisible = await Shell.ApplicationService.CanProvideWorkItemDetails();
            input.IsGated = isGated;
            input.HasWarningsOrErrors = hasWarningsOrErrors;

            // The prompt's outcome is read from input.Accepted once this call returns.
            Shell.ShowInput("Publish to Application Repository (" + devGroup + ")", null, null, null, input);
            if (!input.Accepted)
                return;

            var project = this.GetAncestorViewModel<ProjectViewModel>(int.MaxValue);
            // Publishing always saves the project first. Only a dirty project asks for
            // confirmation; a clean one is saved without asking.
            if (project.IsDirty)
            {
                if (!Shell.ShowQuestion("Publish to Application Repository", "Publishing will cause the Project to save. Are you sure?"))
                    return;
            }

            // The save runs through the same handler as the Save Project menu item, inside a
            // Publishing scope. If the handler returns false, publishing stops before anything is
            // sent to the repository.
            using (new ApplicationService.Publishing())
            {
                var commandService = IoC.Get<ICommandService>();
                var cd = alnevan.resourcebuilder.kBuilder.ProjectExplorer.MenuDefinitions.SaveProjectMenuItem;
                var cmd = commandService.GetCommand(cd.CommandDefinition);
                var commandRouter = IoC.Get<ICommandRouter>();
                if (!await commandRouter.GetCommandHandler(cd.CommandDefinition).Run(cmd))
                    return;
            }

            // The prompt's comment, work item, selected project, gating flag and title are passed
            // to the repository. After a successful gated publish, UndoAsync is awaited.
            if (await Shell.ApplicationService.PublishApps(new[] { this }, input.Comment, input.WorkItemNumber.Value, input.SelectedProject?.ProjectId, input.IsGated, input.Title))
            {
                if (input.IsGated)
                {
                    await UndoAsync();
                }
            }

            // This runs whether or not the publish succeeded, so the status icon and the
            // repository explorer are refreshed either way.
            NotifyOfPropertyChange("StatusIconSource");
            IoC.Get<ApplicationRepositoryExplorerViewModel>().RefreshRepo();
        }

        /// <summary>
        /// Only views that implement IXmlView are filled and hooked. For any other view, _xmlView
        /// stays null and the method returns after the base call.
        /// </summary>
        protected override void OnViewLoaded(object view)
        {
            base.OnViewLoaded(view);
            _xmlView = view as IXmlView;
            if (_xmlView == null)
                return;

            PopulateDefinition();

            // The handler is attached after PopulateDefinition, so this subscription does not
            // receive the initial fill of the editor.
            _xmlView.XmlEditor.TextChanged += XmlEditor_TextChanged;
        }

        public override void TryClose(bool? dialogResult = null)
        {
            base.TryClose(dialogResult);

            // The view may not have been loaded as an IXmlView, in which case _xmlView is null at
            // this point.
            if (_xmlView != null)
            {
                // This undoes the subscription made in OnViewLoaded, so a closed view no longer
                // raises IsXmlModified.
                _xmlView.XmlEditor.DisableFoldings();
                _xmlView.XmlEditor.TextChanged -= XmlEditor_TextChanged;
            }
            // Clearing the view, the modified flag and the error text means the next load starts
            // from a clean state.
            _xmlView = null;
            IsXmlModified = false;
            ErrorText = null;
        }

        private void XmlEditor_TextChanged(object sender, EventArgs e)
        {
            // Text changes that arrive while _isPopulating is set are ignored, so only user edits
            // mark the XML as modified.
            if (_isPopulating)
                return;

            IsXmlModified = true;
        }

        /// <summary>
        /// Applies the editor's XML to the app. The project and the Apply button are disabled for
        /// the whole rebuild, and the finally block re-enables them on every path, including early
        /// return and exceptions.
        /// </summary>
        public async Task Apply()
        {
            var project = this.GetAncestorViewModel<ProjectViewModel>(int.MaxValue);
            project.IsBusy = true;
            project.IsEnabled = false;
            IsApplyEnabled = false;
            try
            {
                using (new ApplicationService.AppOpening())
                {
                    // The whole editor text is rebuilt into a new app. The tuple says which tree
                    // item to reselect and whether the UI should be refreshed now.
                    var (selectedItem, instantUiRefresh) = await BuildAppAsync(_xmlView.XmlEditor.Text);
                    // A false flag means a newer build cancelled this one. IsDirty and
                    // IsXmlModified are then left unchanged, but the finally block still runs.
                    if (!instantUiRefresh)
                        return;

                    if (selectedItem != null)
                        selectedItem.TreeIsSelected = true;

                }
                IsDirty = true;
                IsXmlModified = false;
                ErrorText = null;

                // Validation runs only after a successful rebuild, against the new Resource.
                IoC.Get<ValidationService>().ValidateApplication(this);
            }
            catch (XmlException ex)
            {
                ErrorText = ex.Message;
            }
            finally
            {
                IsApplyEnabled = true;
                // This restarts the folding timer that BuildAppAsync stopped. The flag clear
                // matches the _isIniting = true set during the build.
                _xmlView?.XmlEditor?.StartFoldingTimer();
                _isIniting = false;
                project.IsBusy = false;
                project.IsEnabled = true;
                Shell.RefreshCommands();
            }
        }

        public async override void Refresh()
        {
            await FetchWorkspaceDefinition();
        }

        /// <summary>
        /// A null or empty DevGroup clears WorkspaceDefinition without calling the workspace
        /// service.
        /// </summary>
        private async Task FetchWorkspaceDefinition()
        {
            if (string.IsNullOrEmpty(DevGroup))
                WorkspaceDefinition = null;
            else
                WorkspaceDefinition = await Shell.ApplicationService.WorkspaceService.GetWorkspaceDefinitionAsync(DevGroup, Name);
        }

        /// <summary>
        /// Captures the tree's expansion and selection before the children are discarded.
        /// ExpandExpandedTree replays that capture after Init; both start from a null root
        /// argument.
        /// </summary>
        private ExpandedTreeInfo BuildExpandedTree()
        {
            var expandedTreeInfo = new ExpandedTreeInfo();
            BuildExpandedTreeInfo(expandedTreeInfo, null);
            return expandedTreeInfo;
        }

        private TreeItemViewModel ExpandExpandedTree(ExpandedTreeInfo expandedTreeInfo)
        {
            return ExpandExpandedTreeInfo(expandedTreeInfo, null);
        }

        /// <summary>
        /// Each call cancels the previous build's token source, so when builds overlap, only the
        /// most recent one reports instantUiRefresh as true.
        /// </summary>
        private async Task<(TreeItemViewModel selectItem, bool instantUiRefresh)> BuildAppAsync(string xml)
        {
            if (_buildAppCancellationTokenSource != null)
            {
                _buildAppCancellationTokenSource.Cancel();
                _buildAppCancellationTokenSource = null;
            }

            // The local tokenSource keeps this call's source even after a later call replaces the
            // field. The checks below therefore see only cancellation of this build.
            var tokenSource = _buildAppCancellationTokenSource = new CancellationTokenSource();

            var project = this.GetAncestorViewModel<ProjectViewModel>(int.MaxValue);
            project.IsEnabled = false;
            _xmlView?.XmlEditor?.StopFoldingTimer();
            if (tokenSource.IsCancellationRequested)
                return (null, false);

            var result = await Task.Factory.StartNew(() =>
            {
                // Cancellation is checked between each costly step, so a superseded build stops
                // before it replaces Resource.
                if (tokenSource.IsCancellationRequested)
                {
                    return null;
                }

                // Locking on the project serializes the parse and the swap across overlapping
                // builds.
                lock (project)
                {
                    if (tokenSource.IsCancellationRequested)
                        return null;

                    // A malformed document throws XmlException here, which Apply catches once it
                    // is awaited.
                    var xmlDocument = XElement.Parse(xml);

                    if (tokenSource.IsCancellationRequested)
                        return null;

                    var app = new AppLoader().CreateFromXml(xmlDocument);
                    if (tokenSource.IsCancellationRequested)
                        return null;

                    // _isIniting stays true until Apply's finally block clears it, covering the
                    // teardown and Init below.
                    _isIniting = true;
                    var expandedTreeInfo = BuildExpandedTree();
                    TreeIsExpanded = false;
                    // Iterating over a copy lets each child be uninitialized before the live
                    // collection is cleared.
                    foreach (var child in Children.ToArray())
                    {
                        child.UninitializeViewModel();
                    }

                    Children.Clear();
                    // The old resource is kept so AppInfoChanged receives both the previous app
                    // and this view model, which now holds the new one.
                    var oldApp = Resource;
                    Resource = app;
 
                    // When something was selected, selection moves to the parent tree item before
                    // the children are rebuilt.
                    if (expandedTreeInfo.SelectedPath != null)
                        this.GetParentViewModel<TreeItemViewModel>().TreeIsSelected = true;

                    Shell.ApplicationService.AppInfoChanged(this, oldApp);

                    Init(app, true);
                    DisplayName = Name;
                    // Returns the item to reselect from the captured state; Apply selects it on
                    // the UI side.
                    return ExpandExpandedTree(expandedTreeInfo);
                }
            }, tokenSource.Token);
            // If a newer call cancelled this build after its work ran, the restored item is still
            // selected and folding restarts here. Returning (null, false) then stops Apply from
            // marking the app dirty.
            if (tokenSource.Token.IsCancellationRequested)
            {
                if (result != null)
                    result.TreeIsSelected = true;
                _xmlView?.XmlEditor?.StartFoldingTimer();
                return (null, false);
            }

            return (result, true);
        }

        #region Toolbar methods

        private void ToggleLegacy()
        {
            // Only the first Hub feature is toggled. With no hub, nothing changes.
            var hub = Features.GetChildren<DynamicViewModel<Hub>>().FirstOrDefault();
            if (hub != null)
            {
                // HideLegacy is flipped through SetPropertyValue rather than written directly, and
                // the visibility is refreshed right after.
                hub.SetPropertyValue("HideLegacy", !hub.Resource.HideLegacy());
                UpdateLegacyVisibility();
            }
        }

        #endregion

        #region Root Context Menu Methods

        private void RemoveApplication()
        {
            var project = this.GetAncestorViewModel<ProjectViewModel>(int.MaxValue);
            project.RemoveApplication(this);
        }

        private void Replace()
        {
            // Both prompts must return non-null text, or nothing is replaced.
            var find = Shell.ShowInput("Replace", "Enter text to find:", "The text is required.");
            if (find == null)
                return;
            var replacement = Shell.ShowInput("Replace", "Enter text to replace:", "The text is required.");
            if (replacement == null)
                return;
            // Replacement runs on this view model first, then on every descendant ViewModel.
            PropertiesSearch.Replace(find, replacement, new object[] { this });
            PropertiesSearch.Replace(find, replacement, this.GetDescendants<ViewModel>());
        }

        #endregion
        private alnevan.galnelio.culture.Culture AddDefaultCulture(alnevan.galnelio.app.App app)
        {
            // Returns the culture whose code equals DefaultCultureCode, adding one only when none
            // exists, so repeated calls do not create duplicates.
            var culture = app.Cultures.Cultures.FirstOrDefault(c => c.Code == DefaultCultureCode);
            if (culture == null)
            {
                culture = new alnevan.galnelio.culture.Culture { Code = DefaultCultureCode };
                app.Cultures.Cultures.Add(culture);
            }
            return culture;
        }

        #region New context menu methods

        private void AddAction()
        {
            // Each name-based Add method follows this pattern: the prompt checks the name with
            // IsValidName, and a null or empty result adds nothing. Uniqueness is not checked
            // here.
            var name = Shell.ShowInput("New Action", "Enter a name for the action:", "The name of the action is invalid.", n => Shell.ApplicationService.IsValidName(n));
            if (!string.IsNullOrEmpty(name))
            {
                Actions.Children.Add(new ActionViewModel(new alnevan.galnelio.ui.action.Action { Name = name }));
            }
        }

        private void AddAppGroup()
        {
            var name = Shell.ShowInput("New App Group", "Enter a name for the app group:", "The name of the app group is invalid.", n => Shell.ApplicationService.IsValidName(n));
            if (!string.IsNullOrEmpty(name))
            {
                // New app groups start with Enterprise scope.
                AppGroups.Children.Add(new AppGroupViewModel(new alnevan.galnelio.app.AppGroup { Name = name, AppScope = alnevan.galnelio.app.AppScope.Enterprise}));
            }
        }

        private void AddAttributeGroup()
        {
            var name = Shell.ShowInput("New Attribute Group", "Enter a name for the attribute group:", "The name of the attribute group is invalid.", n => Shell.ApplicationService.IsValidName(n));
            if (!string.IsNullOrEmpty(name))
            {
                AttributeGroups.Children.Add(new AttributeGroupViewModel(new alnevan.galnelio.attributegroup.AttributeGroup().Name(name)));
            }
        }

        private void AddAutoSequence()
        {
            // Auto sequences are added straight away from a default configuration, with no prompt.
            AutoSequences.Children.Add(new AutoSequenceViewModel(new AutoSequenceConfiguration()));
        }

        private void AddDataSource()
        {
            // The choice list holds every registered data-source view model type, sorted by
            // DisplayName. The type the user picks builds the new child through Create(null,
            // null).
            var promptView = new PromptSelectionViewModel<IViewModelInfo>(ResourceRegistry<IResourceViewModel<DataSourceBase>, DataSourceBase>.GetTypes().OrderBy(vmi => vmi.DisplayName)) { DisplayMemberPath = "DisplayName" };
            Shell.ShowInput("New Data Source", "Enter a name for the data source:", "The name of the data source is invalid.", null, promptView);
            if (promptView.Accepted)
            {
                var dataSourceableViewModel = promptView.SelectedItem.Create(null, null);
                DataSources.Children.Add(dataSourceableViewModel);
            }
        }

        private void AddAppConfiguration()
        {
            var name = Shell.ShowInput("New App Configuration", "Enter a name for the app configuration:", "The name of the app configuration is invalid.", n => Shell.ApplicationService.IsValidName(n));
            if (!string.IsNullOrEmpty(name))
            {
                AppConfigurations.Children.Add(new AppConfigurationViewModel(new alnevan.galnelio.configuration.AppConfiguration { Name = name }));
            }
        }

        private void AddEntityAction()
        {
            var name = Shell.ShowInput("New Entity Action", "Enter a name for the entity action:", "The name of the entity action is invalid.", n => Shell.ApplicationService.IsValidName(n));
            if (!string.IsNullOrEmpty(name))
            {
                EntityActions.Children.Add(new EntityActionViewModel(new alnevan.galnelio.ui.EntityAction { Name = name }));
            }
        }

        private void AddEntityActionList()
        {
            var name = Shell.ShowInput("New Entity Action List", "Enter a name for the entity action list:", "The name of the entity action list is invalid.", n => Shell.ApplicationService.IsValidName(n));
            if (!string.IsNullOrEmpty(name))
            {
                EntityActionLists.Children.Add(new EntityActionListViewModel(new alnevan.galnelio.ui.EntityActionList { Name = name }));
            }
        }

        private void AddEntityView()
        {
            var name = Shell.ShowInput("New Entity View", "Enter a name for the entity view:", "The name of the entity view is invalid.", n => Shell.ApplicationService.IsValidName(n));
            if (!string.IsNullOrEmpty(name))
            {
                EntityViews.Children.Add(new EntityViewViewModel(new alnevan.galnelio.entity.EntityView { Name = name }));
            }
        }

        private void AddEntityTransform()
        {
            var name = Shell.ShowInput("New Entity Transform", "Enter a name for the entity transform:", "The name of the entity transform is invalid.", n => Shell.ApplicationService.IsValidName(n));
            if (!string.IsNullOrEmpty(name))
            {
                EntityTransforms.Children.Add(new EntityTransformViewModel(new alnevan.galnelio.entity.EntityTransform { Name = name }));
            }
        }

        private void AddEvent()
        {
            var name = Shell.ShowInput("New Event", "Enter a name for the event:", "The name of the event is invalid.", n => Shell.ApplicationService.IsValidName(n));
            if (!string.IsNullOrEmpty(name))
            {
                Events.Children.Add(new EventViewModel(new alnevan.galnelio.ui.Event { Name = name }));
            }
        }

        private void AddPortableView()
        {
            var name = Shell.ShowInput("New Portable View", "Enter a name for the portable view:", "The name of the portable view is invalid.", n => Shell.ApplicationService.IsValidName(n));
            if (!string.IsNullOrEmpty(name))
            {
                // Non-composite names are prefixed with the app's Name. For example, entering a
                // plain name yields the composite name CreateCompositeObjectName builds from the
                // app name and that name.
                if (!ObjectNameHelper.IsCompositeName(name))
                {
                    name = ObjectNameHelper.CreateCompositeObjectName(Name, name);
                }
                PortableViews.Children.Add(new PortableViewViewModel(new alnevan.galnelio.portableview.PortableView { Name = name }));
            }
        }

        private void AddMenu()
        {
            var name = Shell.ShowInput("New Menu", "Enter a name for the menu:", "The name of the menu is invalid.", n => Shell.ApplicationService.IsValidName(n));
            if (!string.IsNullOrEmpty(name))
            {
                Menus.Children.Add(new MenuViewModel(new alnevan.galnelio.ui.Menu { Name = name }));
            }
        }

        private void AddImage()
        {
            var name = Shell.ShowInput("New Image", "Enter a name for the image:", "The name of the image is invalid.", n => Shell.ApplicationService.IsValidName(n));
            if (!string.IsNullOrEmpty(name))
            {
                Images.Children.Add(new ImageViewModel(new ImageFile { Name = name }));
            }
        }

        private void AddDataTag()
        {
            var name = Shell.ShowInput("New Data Tag", "Enter a name for the data tag:", "The name of the data tag is invalid.", n => Shell.ApplicationService.IsValidName(n));
            if (!string.IsNullOrEmpty(name))
            {
                DataTags.Children.Add(new DataTagViewModel(new alnevan.galnelio.ui.DataTag { Name = name }));
            }
        }

        private void AddReference()
        {
            // The references dialog receives this view model and makes any edits itself; nothing
            // is added here.
            IoC.Get<IWindowManager>().ShowDialog(new EditReferencesViewModel(this));
        }

        private void AddCulture()
        {
            var cultureViewModel = new CulturePromptViewModel();
            // The validator compares the selected culture's Name with each existing culture Code.
            // A duplicate shows a message and returns false, which rejects the input.
            Shell.ShowInput("New Culture", "Select a new culture:", "The culture is required.", input =>
            {
                foreach (var culture in Cultures)
                {
                    if (culture.Code == cultureViewModel.SelectedCulture.Name)
                    {
                        Shell.ShowMessage("Invalid Culture", "The selected culture already exists.");
                        return false;
                    }
                }
                return true;
            }, cultureViewModel);
            // The new culture takes the selected culture's Name as its Code, matching the
            // comparison used in the validator.
            if (cultureViewModel.Accepted)
                Cultures.Children.Add(new CultureViewModel(new alnevan.galnelio.culture.Culture { Code = cultureViewModel.SelectedCulture.Name }));
        }

        #endregion
    }
}
