/*
 * Serves as the root node of the project tree and keeps three child collections in step with a
 * project XML file: applications, legacy reports and external reports. Load fills the collections
 * from the "Project" element, and Save writes them back. Applications are stored either by
 * relative file path or by Name plus DevGroup for repository apps, external reports are stored
 * inline as their definition XML, and legacy reports are stored as metadata plus a relative path
 * to their own file. Tree menu actions add, remove, reload, install and publish entries, and they
 * use the shared Shell services and the save command. Long operations set IsBusy and clear
 * IsEnabled, and restore both in finally blocks. Reloads and loads reset dirty state so that they
 * do not count as user edits.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Media;
using System.Xml;
using System.Xml.Linq;
using AppRepository.Client.Model;
using Caliburn.Micro;
using Gemini.Framework.Commands;
using Gemini.Framework.Menus;
using alnevan.galnelio;
using alnevan.galnelio.app;
using alnevan.galnelio.app.loader;
using alnevan.galnelio.datasource;
using alnevan.galnelio.property;
using alnevan.galnelio.reporting;
using alnevan.galnelio.reporting.external;
using alnevan.galnelio.report;
using alnevan.galnelio.report.loader;
using alnevan.galnelio.service;
using alnevan.galnelio.xml;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.resourcebuilder.kBuilder.ProjectExplorer;
using alnevan.resourcebuilder.kBuilder.ProjectExplorer.EventMessages;
using alnevan.resourcebuilder.kBuilder.Project.App;
using alnevan.resourcebuilder.kBuilder.Project.App.WorkflowDef;
using alnevan.resourcebuilder.kBuilder.Project.App.Report;
using alnevan.resourcebuilder.kBuilder.Project.Report;
using alnevan.resourcebuilder.kBuilder.Project.Templates;
using alnevan.resourcebuilder.kBuilder.Services;
using alnevan.resourcebuilder.kBuilder.Settings;
using alnevan.resourcebuilder.kBuilder.Shell;
using alnevan.resourcebuilder.kBuilder.Shell.ApplicationRepository;
using alnevan.resourcebuilder.kBuilder.Shell.Environment;
using Microsoft.Win32;
using MenuDefinitions = alnevan.resourcebuilder.kBuilder.ProjectExplorer.MenuDefinitions;

namespace alnevan.resourcebuilder.kBuilder.Project
{
    /// <summary>
    /// NonShared creation policy makes MEF build a fresh instance for every import, so each opened
    /// project gets its own view model and its own event subscriptions.
    /// </summary>
    [Export(typeof (ProjectViewModel))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [LocalizedDisplayName(typeof (ProjectViewModel))]
    public class ProjectViewModel : TreeItemViewModel, IHandle<EnvironmentChangedEventMessage>, IHandle<InspectorSelectionChangedEventMessage>
    {
        /// <summary>
        /// Starts empty rather than null, so Name returns an empty string until a project is loaded
        /// or named.
        /// </summary>
        private string _name = string.Empty;
        private bool _isBusy;
        /// <summary>
        /// Remembers which item this view model last set TreeIsSelected on, so the setter can clear
        /// that flag before marking the new one.
        /// </summary>
        private TreeItemViewModel? _treeSelectedItem;
        /// <summary>
        /// Its children are typed as IAppViewModel when read back, because an app that fails to
        /// open is kept as an UnloadedAppViewModel entry that can later be passed to
        /// ReloadApplication.
        /// </summary>
        public CollectionViewModel<AppViewModel> Apps { get; private set; }
        /// <summary>
        /// Each entry is backed by its own file at report.Path, and Save writes only a Report
        /// element with a path relative to the project directory.
        /// </summary>
        public CollectionViewModel<ReportViewModel> LegacyReports { get; private set; }
        /// <summary>
        /// External reports have no file of their own, and Save embeds each one's
        /// Resource.Definition directly in the project XML.
        /// </summary>
        public CollectionViewModel<ExternalReportViewModel> Reports { get; private set; }

        /// <summary>
        /// Null until the project is loaded or saved. Its directory is the base for every relative
        /// app and report path, which is why adding new apps or existing reports first forces a
        /// save.
        /// </summary>
        [Browsable(false)]
        public string? Path { get; set; }

        public override Uri IconSource { get { return ImageSourceHelper.GetResource("Project.png"); } }
        /// <summary>
        /// Because this is false, Open(this) returns false and does nothing for the project node
        /// itself.
        /// </summary>
        public override bool CanOpen { get { return false; } }

        [Browsable(false)]
        public bool IsBusy
        {
            get
            {
                return _isBusy;
            }
            set
            {
                // Acts only on a real change, so repeated sets to the same value neither
                // re-publish progress nor re-notify the explorer.
                if (_isBusy != value)
                {
                    _isBusy = value;
                    NotifyOfPropertyChange(nameof(IsBusy));
                    if (value)
                    {
                        // Publish with a patch percent of zero.
                        // A position between zero and 100 percent has been shown to
                        // stir up asynchronous race conditions within the project and application 
                        // load sequence - most rampant during double click opening of an application repository definition.
                        Shell.EventAggregator.PublishOnUIThread(new ProjectProgressEventMessage { PercentComplete = 0 });
                    }
                    // The project explorer is notified as well, so its own bindings to IsBusy
                    // refresh along with this object's.
                    IoC.Get<IProjectExplorer>().NotifyOfPropertyChange(nameof(IsBusy));
                }
            }
        }

        [LocalizedDisplayName(typeof (ProjectViewModel), nameof(Name))]
        [LocalizedDescription(typeof (ProjectViewModel), nameof(Name))]
        public override string? Name
        {
            get
            {
                return _name;
            }
            set
            {
                // Rebuilds DisplayName from the localized display name followed by the quoted
                // name. For example, with localized text X and a name of Sales, the result is X
                // 'Sales'. The change goes through DirtyNotifyOfPropertyChange, and Load follows
                // its Name assignment with ResetDirty.
                if (_name != value)
                {
                    _name = value;
                    string displayName = LocalizedDisplayNameAttribute.GetDisplayName(this);
                    DisplayName = displayName + " '" + value + "'";
                    DirtyNotifyOfPropertyChange(nameof(Name));
                }
            }
        }

        /// <summary>
        /// A one-element sequence holding the project itself, for binding the project as the single
        /// root of a tree.
        /// </summary>
        public IEnumerable<TreeItemViewModel> Items
        {
            get
            {
                yield return this;
            }
        }

        public TreeItemViewModel? TreeSelectedItem
        {
            get
            {
                return _treeSelectedItem;
            }
            set
            {
                // Skips the work when the same item is set again, so its TreeIsSelected is not
                // toggled needlessly.
                if (_treeSelectedItem != value)
                {
                    TreeItemViewModel? oldItem = _treeSelectedItem;
                    if (oldItem != null)
                    {
                        _treeSelectedItem = null; // Avoid same selected item set IsSelected to true/false which result of setvisibility of content.
                        oldItem.TreeIsSelected = false;
                    }

                    // A null value simply leaves nothing selected, once the previous item has been
                    // cleared.
                    _treeSelectedItem = value;

                    if (_treeSelectedItem != null)
                    {
                        _treeSelectedItem.TreeIsSelected = true;
                    }
                    NotifyOfPropertyChange(nameof(TreeSelectedItem));
                }
            }
        }

        /// <summary>
        /// Builds the three child collections in the order Apps, Reports (Legacy), Reports, which
        /// is also the order in which they appear under the project node.
        /// </summary>
        public ProjectViewModel()
            : base(false)
        {
            // Passes Paste as the paste override, so pasting into the Applications node runs the
            // copy-and-rename flow below. ExpandOnAdd is off because Load decides expansion itself
            // once loading finishes.
            Apps = new CollectionViewModel<AppViewModel>("Application.png", pasteOverride: Paste)
                   {
                       DisplayName = "Applications",
                       ExpandOnAdd = false
                   };
            Apps.TreeMenuItems.Add(new TreeItemMenuViewModel { Label = "Add New Application...", ExecuteAction = AddNewApplication });
            Apps.TreeMenuItems.Add(new TreeItemMenuViewModel { Label = "Add Existing Application...", ExecuteAction = AddExistingApplication });
            Apps.TreeMenuItems.Add(new TreeItemMenuViewModel { Label = "Add Application From Repository...", ExecuteAction = AddApplicationFromRepository });
            Children.Add(Apps);

            // Legacy report collection, whose menu items lead to AddNewLegacyReport and
            // AddExistingLegacyReport.
            LegacyReports =
                new CollectionViewModel<ReportViewModel>("Report.png")
                {
                    DisplayName = "Reports (Legacy)",
                    ExpandOnAdd = false
                };
            LegacyReports.TreeMenuItems.Add(new TreeItemMenuViewModel { Label = "Add New Report...", ExecuteAction = AddNewLegacyReport });
            LegacyReports.TreeMenuItems.Add(new TreeItemMenuViewModel { Label = "Add Existing Report...", ExecuteAction = AddExistingLegacyReport });
            Children.Add(LegacyReports);

            // External report collection, whose menu items create an empty report or import one
            // from an RPT file.
            Reports =
                new CollectionViewModel<ExternalReportViewModel>("Report.png")
                    {
                        DisplayName = "Reports",
                        ExpandOnAdd = false
                    };
            Reports.TreeMenuItems.Add(new TreeItemMenuViewModel { Label = "Add New Report...", ExecuteAction = AddNewReport });
            Reports.TreeMenuItems.Add(new TreeItemMenuViewModel { Label = "Add New Report From RPT...", ExecuteAction = AddNewReportFromRPT });
            Children.Add(Reports);
        }

        protected override void OnInitializeViewModel()
        {
            // Selects the project node and subscribes to the environment-changed and
            // inspector-selection messages handled at the end of the class.
            TreeIsSelected = true;
            EventAggregator.Subscribe(this);
            // The Name values matter: Handle(EnvironmentChangedEventMessage) finds the publish
            // item by the name "PublishProject".
            TreeMenuItems.Add(new TreeItemMenuViewModel { Name = "PublishProject", Label = "Publish Project...", ExecuteAction = PublishProject, CanExecuteAction = CanPublishProject });
            TreeMenuItems.Add(new TreeItemMenuViewModel { Name = "InstallProject", Label = "Install Project...", ExecuteAction = InstallProject, CanExecuteAction = CanInstallProject });
            base.OnInitializeViewModel();
        }

        protected override void OnUninitializeViewModel()
        {
            // Pairs with the Subscribe in OnInitializeViewModel, so an uninitialized project stops
            // receiving messages.
            EventAggregator.Unsubscribe(this);
            base.OnUninitializeViewModel();
        }

        /// <summary>
        /// Only a selection pushes the item into the inspector. A deselection leaves the inspector
        /// showing whatever it last had.
        /// </summary>
        public void ItemSelected(bool isSelected, TreeItemViewModel treeItemViewModel)
        {
            if (isSelected) Shell.InspectorSelectedViewModel = treeItemViewModel;
        }

        /// <summary>
        /// Returns false after showing an error if anything in the load throws, including a missing
        /// root element or a missing Path attribute. The finally block clears the definition cache
        /// and restores busy and enabled state on both outcomes, and validation runs only on
        /// success.
        /// </summary>
        public async Task<bool> Load(string path)
        {
            Shell.Output("Loading Project...");

            var sw = Stopwatch.StartNew();
            try
            {
                IsBusy = true;
                IsEnabled = false;
                // Path is set before parsing because app and report paths in the file are resolved
                // against its directory.
                Path = path;

                // StartNew with an async lambda returns a Task wrapping the inner Task. The first
                // await yields the inner task, and the second waits for the whole body and
                // rethrows its exceptions into the catch below.
                await await Task.Factory.StartNew(async () =>
                                            {
                                                var document = XDocument.Load(path);
                                                // If the root element is not named Project, this is
                                                // null and the next line throws, which ends in the
                                                // Invalid kBuilder Project error.
                                                XElement projectElement = document.Element("Project");

                                                // A missing Name attribute leaves the project name
                                                // empty rather than failing the load.
                                                Name = projectElement.Attribute("Name") != null ? projectElement.Attribute("Name").Value : string.Empty;
                                                ResetDirty(false);
                                                // Kept collapsed while children are added, and
                                                // expanded again after all of them are in.
                                                TreeIsExpanded = false;

                                                // Descendants matches App elements at any depth
                                                // under the project element, not only direct
                                                // children.
                                                IEnumerable<XElement> appsElements = projectElement.Descendants("App");

                                                // The count feeds the progress percentage. The loop
                                                // body never runs when it is zero, so the division
                                                // below cannot be by zero.
                                                int appsCount = appsElements.Count();
                                                int currentAppNumber = 1;

                                                // Apps are opened one at a time and awaited in turn,
                                                // so their order in Apps follows their order in the
                                                // file.
                                                foreach (XElement element in appsElements)
                                                {
                                                    XAttribute? nameAttribute = element.Attribute("Name");
                                                    XAttribute? devGroupAttribute = element.Attribute("DevGroup");
                                                    
                                                    IAppViewModel app;
                                                    // An element with both Name and DevGroup is opened
                                                    // from the repository. Any other element must carry
                                                    // a Path attribute, and its absence throws and fails
                                                    // the whole load.
                                                    if ((nameAttribute != null) && (devGroupAttribute != null))
                                                    {
                                                        if (!Shell.ApplicationService.WorkspaceService.HasWorkspace)
                                                        {
                                                            throw new Exception("Need to handle workspace app when a workspace is not configured.");
                                                        }

                                                        app = await Shell.ApplicationService.OpenAppFromRepositoryAsync(nameAttribute.Value, devGroupAttribute.Value, false);
                                                    }
                                                    else
                                                    {
                                                        // Relative paths in the file are resolved against
                                                        // the directory of the project file, not the current
                                                        // working directory.
                                                        string fullPath = PathHelper.GetFullPath(System.IO.Path.GetDirectoryName(Path)!, element.Attribute("Path")!.Value);

                                                        app = await Shell.ApplicationService.OpenAppAsync(fullPath, false);
                                                    }

                                                    using (new ApplicationService.AppOpening())
                                                    {
                                                        Apps.Children.Add(app);
                                                    }

                                                    // Opening does not throw for a broken app here. A
                                                    // non-AppViewModel result is treated as an
                                                    // UnloadedAppViewModel, kept in the tree, and its
                                                    // Error is written to the output.
                                                    if (app is AppViewModel)
                                                    {
                                                        Shell.Output("Application '" + app.Name + "' loaded.");
                                                    }
                                                    else
                                                    {
                                                        Shell.Output("Application '" + app.Name + "' failed to load. " + ((UnloadedAppViewModel)app).Error);
                                                    }
                                                    // Reports progress after each app, truncated to an
                                                    // int. With 3 apps the published values are 33, 66
                                                    // and 100.
                                                    Shell.EventAggregator.PublishOnUIThread(new ProjectProgressEventMessage { PercentComplete = (int) ((double) currentAppNumber / appsCount * 100) });
                                                    currentAppNumber++;
                                                }

                                                foreach (XElement element in projectElement.Descendants("ExternalReport"))
                                                {
                                                    // Each ExternalReport element's own XML is parsed
                                                    // into the report's properties, mirroring how Save
                                                    // embeds Resource.Definition.
                                                    ExternalReportViewModel report = new(new ExternalReport(PropertyCollection.Parse(element.ToString())));
                                                    report.ResetDirty(true);
                                                    Reports.Add(report);
                                                }

                                                // One loader is reused to turn each Report element
                                                // into a report resource before its file is loaded.
                                                ReportLoader reportLoader = new();
                                                IEnumerable<XElement> legacyReports = projectElement.Descendants("Report");
                                                foreach (XElement element in legacyReports)
                                                {
                                                    string fullPath = PathHelper.GetFullPath(System.IO.Path.GetDirectoryName(Path)!, element.Attribute("Path")!.Value);
                                                    // LoadReport can return an UnloadedReportViewModel
                                                    // for a file that fails, and the branch below
                                                    // reports that case without stopping the loop.
                                                    IReportViewModel report = await ReportViewModel.LoadReport(reportLoader.CreateFromXml(element), fullPath);
                                                    report.ResetDirty(false);

                                                    using (new ApplicationService.AppOpening())
                                                    {
                                                        LegacyReports.Children.Add(report);
                                                    }

                                                    if (report is ReportViewModel)
                                                    {
                                                        Shell.Output("Report '" + report.Name + "' loaded.");
                                                    }
                                                    else
                                                    {
                                                        Shell.Output("Report '" + report.Name + "' failed to load. " + ((UnloadedReportViewModel)report).Error);
                                                    }
                                                }

                                                // Clears dirty state on the three collections after
                                                // all additions, so a freshly loaded project does
                                                // not appear modified.
                                                Apps.ResetDirty(false);
                                                LegacyReports.ResetDirty(false);
                                                Reports.ResetDirty(false);

                                                TreeIsExpanded = true;

                                                // Applications are expanded only when the
                                                // ExpandApplicationsOnLoad setting is on. Otherwise
                                                // only the project node is expanded.
                                                if (Settings.Settings.ExpandApplicationsOnLoad)
                                                {
                                                    Apps.TreeIsExpanded = true;
                                                }
                                            });
            }
            catch
            {
                // Name may be empty or already set from the file at this point, depending on how
                // far the load got.
                Shell.Output("Project '" + Name + "' failed to load.");
                Shell.ShowError("Invalid kBuilder Project.");
                return false;
            }
            finally
            {
                // Runs on both success and failure, so the cached definitions gathered during
                // opening do not outlive the load.
                Shell.ApplicationService.ClearDefinitionCache();
                IsBusy = false;
                IsEnabled = true;
            }
            sw.Stop();
            Shell.Output("Project '" + Name + "' loaded.");
            // Validation runs only after a successful load, since the catch returns first.
            IoC.Get<ValidationService>().ValidateProject(this);

            return true;
        }

        /// <summary>
        /// Returns false, with an error, on the first app without a name, app report conflict, or
        /// external report conflict. That check comes before the file is written, though Path is
        /// already updated and dirty apps earlier in the list may already be saved. Returns true
        /// after writing the file and clearing dirty state.
        /// </summary>
        public async Task<bool> Save(string path)
        {
            var document = new XDocument();
            XElement projectElement;
            // A fresh document is built on each save, so entries removed from the collections
            // simply disappear from the file.
            document.Add(projectElement = new XElement("Project", new XAttribute("Name", Name)));

            Path = path;

            string? directory = System.IO.Path.GetDirectoryName(path);
            foreach (IAppViewModel app in Apps.GetChildren<IAppViewModel>())
            {
                if (string.IsNullOrEmpty(app.Name))
                {
                    Shell.ShowError("An Application has an empty Name and cannot be saved.");
                    return false;
                }

                // A file-based app with no path yet gets a default one under an Applications
                // folder beside the project. For example, project C:\P\proj.xml with app Sales
                // gives C:\P\Applications\Sales.xml.
                if (app.Path == null && string.IsNullOrEmpty(app.DevGroup))
                {
                    app.Path = directory + "\\Applications\\" + app.Name + ".xml";
                }

                var element = new XElement("App");
                
                // Repository apps are written as Name plus DevGroup and file apps as a relative
                // Path, matching the two branches in Load.
                if (!string.IsNullOrEmpty(app.DevGroup))
                {
                    element.Add(new XAttribute("Name", app.Name), new XAttribute("DevGroup", app.DevGroup));
                }
                else
                {
                    element.Add(new XAttribute("Path", PathHelper.GetRelativePath(directory, app.Path)));
                }
                projectElement.Add(element);

                // Only dirty apps are written to storage. An UnloadedAppViewModel keeps its
                // project entry but is never saved here.
                if (app.IsDirty)
                {
                    if (app is AppViewModel appViewModel)
                    {
                        // Report parameter conflicts are checked before the version bump, so a
                        // rejected app keeps its version.
                        if (!ValidateAppReports(appViewModel))
                        {
                            return false;
                        }

                        // The version rises by exactly one for each save of a dirty app while
                        // AutoIncrementVersionOnSave is on.
                        if (Settings.Settings.AutoIncrementVersionOnSave)
                        {
                            appViewModel.Version++;
                        }

                        await Shell.ApplicationService.SaveApp(appViewModel);
                        Shell.Output("Application '" + app.Name + "' saved.");
                    }
                    
                }
            }

            foreach (ExternalReportViewModel report in Reports)
            {
                // A conflicting external report stops the save before the project file is written.
                if (report?.HasParameterConflicts == true)
                {
                    Shell.ShowError(report.Resource.Name() + " report references data sources with conflicting parameter definitions.");
                    return false;
                }
                // Definition is parsed as XML, so it must hold a single well-formed element.
                projectElement.Add(XElement.Parse(report.Resource.Definition));
            }

            var loader = new ReportLoader();
            foreach (ReportViewModel report in LegacyReports)
            {
                // Dirty legacy reports are saved to their own files first. The project file only
                // records their metadata and relative path.
                if (report.IsDirty)
                {
                    report.Save();
                    Shell.Output("Report '" + report.Name + "' saved.");
                }

                // The designer XML is detached while CreateXml builds the project element and
                // reattached afterwards, so the in-memory report keeps it.
                XmlData documentData = report.Resource.DesignerData.Xml;
                report.Resource.DesignerData.Xml = null;
                XElement reportElement = loader.CreateXml(report.Resource);
                reportElement.Add(new XAttribute("Path", PathHelper.GetRelativePath(directory, report.Path)));
                projectElement.Add(reportElement);
                report.Resource.DesignerData.Xml = documentData;
            }

            // The read-only flag is removed before the file is overwritten.
            FileHelper.RemoveReadOnly(path);
            // Writes indented XML without a declaration line.
            var writerSettings = new XmlWriterSettings {OmitXmlDeclaration = true, Indent = true };
            using (XmlWriter writer = XmlWriter.Create(path, writerSettings))
            {
                document.Save(writer);
            }

            // ResetDirty runs inside an AppOpening scope, as the tree insertions elsewhere in this
            // class do.
            using (new ApplicationService.AppOpening())
            {
                ResetDirty(true);
            }
            Shell.Output("Project '" + Name + "' saved.");
            return true;
        }

        /// <summary>
        /// Only DataSourceReport reports are checked. The first one whose resolved data sources
        /// have conflicting parameter definitions shows an error and returns false, and an app with
        /// no such reports passes.
        /// </summary>
        private bool ValidateAppReports(IAppViewModel appViewModel)
        {
            foreach (IResourceViewModel<ReportBase> report in appViewModel.Reports)
            {
                if (report.Resource is DataSourceReport dataSourceReport)
                {
                    // The parameter set itself is discarded here, and only the conflict flag is
                    // used.
                    DataSourceHelper.GetDataSourcesParameters(GetDataSourcesForAppReport(appViewModel, dataSourceReport), out bool hasConflicts);
                    if (hasConflicts)
                    {
                        Shell.ShowError(dataSourceReport.Name() + " report references data sources with conflicting parameter definitions.");
                        return false;
                    }
                }

            }

            return true;
        }

        /// <summary>
        /// Gathers the data sources a report depends on, in two steps. First comes the report's
        /// bound data source, resolved by name in the app. Then comes each entry of its data source
        /// collection, where references are resolved by name against the app and any other entry is
        /// taken as is. Names that resolve to nothing are dropped silently, and duplicates are not
        /// removed.
        /// </summary>
        public IEnumerable<DataSourceBase> GetDataSourcesForAppReport(IAppViewModel app, DataSourceReport report)
        {
            List<DataSourceBase> dataSources = new();

            // Bound  (report's direct DS)
            if (!string.IsNullOrEmpty(report.DataSourceName()))
            {
                DataSourceBase? ds = GetDataSource(app, report.DataSourceName());
                if (ds != null)
                {
                    dataSources.Add(ds);
                }
            }

            // Datasource collection (e.g. lookup DS)
            foreach (DataSourceBase reportRefDataSource in report.DataSources())
            {
                if (reportRefDataSource is DataSourceReference programRef)
                {
                    // Lookup may have been deleted at some point
                    DataSourceBase? appDS = GetDataSource(app, programRef.Name());
                    if (appDS != null)
                    {
                        dataSources.Add(appDS);
                    }
                }
                else
                {
                    dataSources.Add(reportRefDataSource);
                }
            }

            return dataSources;
        }

        /// <summary>
        /// Returns null for an empty name, a null app, or no match. Otherwise it returns the first
        /// app data source whose Name() equals the given name.
        /// </summary>
        private DataSourceBase? GetDataSource(IAppViewModel? app, string dataSourceName)
        {
            DataSourceBase? dataSource = null;

            if (!string.IsNullOrEmpty(dataSourceName))
            {
                dataSource = app?.DataSources.Select(ds => ds.Resource).FirstOrDefault(ds => ds.Name() == dataSourceName);
            }

            return dataSource;
        }

        /// <summary>
        /// Opens the item only when it reports CanOpen, and returns whether it did, so the caller
        /// can fall back to other handling.
        /// </summary>
        public bool Open(TreeItemViewModel selectedItem)
        {
            if (selectedItem != null && selectedItem.CanOpen)
            {
                selectedItem.Open();
                return true;
            }
            return false;
        }

        /// <summary>
        /// New applications need the project's directory for their default path, so an unsaved
        /// project first runs the Save Project command. The method stops if that command returns
        /// false or Path is still empty afterwards.
        /// </summary>
        private async void AddNewApplication()
        {
            if (string.IsNullOrEmpty(Path))
            {
                Shell.ShowMessage("Project Not Saved", "The new project must first be saved in order to add new applications.");
                var saveMenuItem = MenuDefinitions.SaveProjectMenuItem;
                if (!await IoC.Get<ICommandRouter>().GetCommandHandler(saveMenuItem.CommandDefinition).Run(IoC.Get<ICommandService>().GetCommand(saveMenuItem.CommandDefinition)))
                {
                    return;
                }

                if (string.IsNullOrEmpty(Path))
                {
                    return;
                }
            }

            using (new ApplicationService.AppOpening())
            {
                var templateSelectionViewModel = IoC.Get<TemplateSelectionViewModel>();
                var navigationViewModel = new NavigationPromptViewModel(this, templateSelectionViewModel) { Title = "New Application" };

                // Nothing happens unless the template wizard dialog returns true.
                if (IoC.Get<IWindowManager>().ShowDialog(navigationViewModel) == true)
                {
                    ApplicationInfoViewModel appInfoViewModel = navigationViewModel.GetChildren<ApplicationInfoViewModel>().First();

                    // An existing app with the same name is removed first, so the new app replaces
                    // it rather than standing beside it.
                    IAppViewModel? existingApp = Apps.GetChildren<IAppViewModel>().FirstOrDefault(a => a.Name == appInfoViewModel.ApplicationName);

                    if (existingApp != null)
                    {
                        Apps.Children.Remove(existingApp);
                    }

                    AppViewModel app = appInfoViewModel.App;

                    // A file-based app gets a path under the Applications folder beside the
                    // project. A repository app instead has its serialized XML sent to the
                    // workspace under its DevGroup before it joins the tree.
                    if (string.IsNullOrEmpty(app.DevGroup))
                    {
                        string? directory = System.IO.Path.GetDirectoryName(Path);
                        app.Path = directory + "\\Applications\\" + app.Name + ".xml";
                    }
                    else
                    {
                        string? appXml = null;
                        ServiceHelper.RunUnCompressedAndUnPacked(() =>
                        {
                            var loader = new AppLoader();
                            appXml = loader.CreateXml(app.Resource).ToString();
                        });
                        await Shell.ApplicationService.WorkspaceService.AddUpdateDefinitionAsync(app.DevGroup, app.Name, 0, null, appXml, true);
                    }

                    Apps.Children.Add(app);
                    // Marking the app and its descendants dirty makes the next Save write it out,
                    // since Save writes only dirty apps.
                    app.SetThisAndDescendantsDirty();

                    // Registers the new app with the application service, as Paste does for copied
                    // apps.
                    Shell.ApplicationService.AddApp(app);

                    app.TreeIsSelected = true;
                    app.TreeIsExpanded = true;
                    Apps.TreeIsExpanded = true;
                    IsDirty = true;

                    Shell.ValidationService.ValidateApplication(app);
                }
            }
        }

        /// <summary>
        /// For each chosen file, unless ModifyExisting is set, the file is copied into
        /// WorkspacePath under the same file name and the copy is opened. An IOException, such as a
        /// copy target that already exists, shows its message and stops the remaining files, while
        /// apps added before it stay.
        /// </summary>
        private async void AddExistingApplication()
        {
            OpenAppsPromptViewModel openAppsPromptViewModel = new();

            Shell.ShowInput("Open Existing Application(s)", null, null, null, openAppsPromptViewModel);
            if (openAppsPromptViewModel.Accepted)
            {
                try
                {
                    IsBusy = true;
                    IsEnabled = false;
                    foreach (string path in openAppsPromptViewModel.Files)
                    {
                        IAppViewModel app = null!;
                        string openPath = path;
                        string? originalPath = null;
                        // Copying and opening run on the thread pool, and each file is awaited
                        // before the next begins.
                        await Task.Run(async () =>
                                       {
                                           if (!openAppsPromptViewModel.ModifyExisting)
                                           {
                                               originalPath = path;
                                               openPath = System.IO.Path.Combine(openAppsPromptViewModel.WorkspacePath, System.IO.Path.GetFileName(path));
                                               File.Copy(originalPath, openPath);
                                           }

                                           app = await Shell.ApplicationService.OpenAppAsync(openPath, false);
                                           using (new ApplicationService.AppOpening())
                                           {
                                               // The app itself starts clean, while the project is
                                               // marked dirty below because its list of apps
                                               // changed.
                                               app.ResetDirty(true);
                                               Apps.Children.Add(app);
                                           }
                                       });

                        if (app is AppViewModel)
                        {
                            Shell.Output("Application '" + app.Name + "' loaded.");
                        }
                        else
                        {
                            Shell.Output("Application '" + app.Name + "' failed to load. " + ((UnloadedAppViewModel)app).Error);
                        }

                        Apps.TreeIsExpanded = true;
                        app.TreeIsSelected = true;
                        IsDirty = true;

                        // Only a fully loaded app is validated. An UnloadedAppViewModel is only
                        // reported in the output.
                        if (app is AppViewModel)
                        {
                            Shell.ValidationService.ValidateApplication((AppViewModel)app);
                        }
                    }
                }
                catch (IOException ex)
                {
                    Shell.ShowError(ex.Message);
                }
                finally
                {
                    // Clears the definition cache and restores busy and enabled state even when a
                    // copy fails.
                    Shell.ApplicationService.ClearDefinitionCache();
                    IsBusy = false;
                    IsEnabled = true;
                }
            }
        }

        /// <summary>
        /// Only shows the repository dialog, and no result is read back here.
        /// </summary>
        private void AddApplicationFromRepository()
        {
            OpenAppFromRepositoryViewModel openAppFromRepositoryViewModel = new();
            IoC.Get<IWindowManager>().ShowDialog(openAppFromRepositoryViewModel);
        }

        private void AddNewReport()
        {
            // ShowInput runs the name validator, and a null or empty result means cancel, so
            // nothing is added.
            string? name = Shell.ShowInput("New Report", "Enter a name for the report:", "The name of the report is invalid.", n => Shell.ApplicationService.IsValidName(n));
            if (!string.IsNullOrEmpty(name))
            {
                // A new external report starts from an empty ExternalReport with only its name
                // set.
                ExternalReportViewModel report = new(new ExternalReport());
                report.Name = name;
                Reports.Children.Add(report);
                Reports.TreeIsExpanded = true;
                report.TreeIsSelected = true;
                IsDirty = true;
            }
        }

        /// <summary>
        /// Reads the whole root element of the chosen RPT file as text and builds an external
        /// report from it, the same way Load parses ExternalReport elements. XML, IO and access
        /// errors are shown and end the method, and other exception types are not caught here.
        /// </summary>
        private async void AddNewReportFromRPT()
        {
            var openDialog = new OpenFileDialog { Multiselect = false, CheckFileExists = true, Filter = "Report RPT (*.rpt)|*.rpt" };

            if (openDialog.ShowDialog() == true)
            {
                string? reportDefinition = null;
                string reportRPTPath = openDialog.FileName;

                var xmlReaderSettings = new XmlReaderSettings();
                xmlReaderSettings.Async = true;
                try
                {
                    using (XmlReader reportR = XmlReader.Create(reportRPTPath, xmlReaderSettings))
                    {
                        // Skips any declaration, comments and whitespace, so ReadOuterXmlAsync
                        // returns the root element.
                        reportR.MoveToContent();
                        reportDefinition = await reportR.ReadOuterXmlAsync();
                    }
                }
                catch (Exception e) when (e is XmlException || e is IOException || e is UnauthorizedAccessException)
                {
                    Shell.ShowError(e.Message);
                    return;
                }

                // Unlike Load, no ResetDirty follows, and the project is marked dirty below so the
                // import is saved.
                ExternalReportViewModel report = new(new ExternalReport(PropertyCollection.Parse(reportDefinition)));
                Reports.Add(report);
                Reports.TreeIsExpanded = true;
                report.TreeIsSelected = true;
                IsDirty = true;
            }
        }

        /// <summary>
        /// Creates an empty legacy report with the entered name and opens its editor immediately.
        /// </summary>
        private void AddNewLegacyReport()
        {
            string? name = Shell.ShowInput("New Report", "Enter a name for the report:", "The name of the report is invalid.", n => Shell.ApplicationService.IsValidName(n));
            if (!string.IsNullOrEmpty(name))
            {
                ReportViewModel report = new(new alnevan.galnelio.report.Report());
                report.Name = name;
                LegacyReports.Children.Add(report);
                LegacyReports.TreeIsExpanded = true;
                report.TreeIsSelected = true;
                IsDirty = true;
                report.Open();
            }
        }

        /// <summary>
        /// Existing legacy reports are copied into a Reports folder beside the project file, so an
        /// unsaved project is saved first, with the same rules as AddNewApplication.
        /// </summary>
        private async void AddExistingLegacyReport()
        {
            if (string.IsNullOrEmpty(Path))
            {
                Shell.ShowMessage("Project Not Saved", "The new project must first be saved in order to add existing reports.");
                var saveMenuItem = MenuDefinitions.SaveProjectMenuItem;
                if (!await IoC.Get<ICommandRouter>().GetCommandHandler(saveMenuItem.CommandDefinition).Run(IoC.Get<ICommandService>().GetCommand(saveMenuItem.CommandDefinition)))
                {
                    return;
                }
                else
                {
                    if (string.IsNullOrEmpty(Path))
                    {
                        return;
                    }
                }
            }

            OpenReportsPromptViewModel openReportsPromptViewModel = new OpenReportsPromptViewModel();
            Shell.ShowInput("Open Existing Report(s)", null, null, null, openReportsPromptViewModel);
            if (openReportsPromptViewModel.Accepted)
            {
                string reportsPath = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(Path)!, "Reports");
                // CreateDirectory does nothing if the folder already exists.
                Directory.CreateDirectory(reportsPath);

                foreach (string path in openReportsPromptViewModel.Files)
                {
                    string copyToPath = System.IO.Path.Combine(reportsPath, System.IO.Path.GetFileName(path));
                    // The case-insensitive comparison skips copying a file that already sits in
                    // the Reports folder onto itself. Any other file overwrites a same-named copy
                    // there.
                    if (string.Compare(path, copyToPath, true) != 0)
                    {
                        File.Copy(path, copyToPath, true);
                    }
                    // The read-only flag is cleared so that later saves of the report can write to
                    // the copied file.
                    FileHelper.RemoveReadOnly(copyToPath);

                    // The report name comes from the file name without its extension. For example,
                    // Monthly.xml gives Monthly.
                    IReportViewModel report = await ReportViewModel.LoadReport(new alnevan.galnelio.report.Report { Name = System.IO.Path.GetFileNameWithoutExtension(copyToPath) }, copyToPath);

                    LegacyReports.Children.Add(report);
                    // The report starts clean, and the project is marked dirty because its report
                    // list changed.
                    report.ResetDirty(false);
                    Shell.Output("Report '" + report.Name + "' loaded.");
                    LegacyReports.TreeIsExpanded = true;
                    report.TreeIsSelected = true;
                    IsDirty = true;
                }
            }
        }

        /// <summary>
        /// Only removes the app from the tree and marks the project dirty. Its file is left alone,
        /// and the next Save leaves it out of the project XML.
        /// </summary>
        public void RemoveApplication(IAppViewModel app)
        {
            Apps.Children.Remove(app);
            IsDirty = true;
        }

        /// <summary>
        /// Unlike RemoveApplication, this also deletes the report's file when it has a path. Any
        /// exception from the delete is swallowed, so tree removal and the dirty flag happen either
        /// way.
        /// </summary>
        public void RemoveReport(IReportViewModel report)
        {
            LegacyReports.Children.Remove(report);
            if (!string.IsNullOrEmpty(report.Path))
            {
                try
                {
                    File.Delete(report.Path);
                }
                catch { }
            }
            IsDirty = true;
        }

        /// <summary>
        /// Replaces an unloaded app with a fresh attempt at the same tree index. It restores the
        /// project's clean state if the project was clean before, validates the result if it
        /// loaded, and reports success or failure in the output.
        /// </summary>
        public async void ReloadApplication(UnloadedAppViewModel unloadedApp)
        {
            bool projectDirty = IsDirty;

            // The index is taken before the await and reused inside the task to put the new app in
            // the same slot.
            int index = Apps.Children.IndexOf(unloadedApp);
            IAppViewModel app = null!;
            try
            {
                IsBusy = true;
                IsEnabled = false;
                using (new ApplicationService.AppOpening())
                {
                    await Task.Run(async () =>
                                   {
                                       // Here an empty Path counts as missing, so a DevGroup app
                                       // without a path is fetched from the repository.
                                       if ((string.IsNullOrEmpty(unloadedApp.Path)) && !string.IsNullOrEmpty(unloadedApp.DevGroup))
                                       {
                                           app = await Shell.ApplicationService.OpenAppFromRepositoryAsync(unloadedApp.Name, unloadedApp.DevGroup, true);
                                       }
                                       else
                                       {
                                           app = await Shell.ApplicationService.OpenAppAsync(unloadedApp.Path, true);
                                       }

                                       // The old entry is removed only after opening returns, then
                                       // the new one is inserted at the same index.
                                       Apps.Children.RemoveAt(index);
                                       app.ResetDirty(true);
                                       Apps.Children.Insert(index, app);
                                   });
                    Sort();
                }
            }
            finally
            {
                IsBusy = false;
                IsEnabled = true;
            }

            Apps.TreeIsExpanded = true;
            app.TreeIsSelected = true;

            if (app is AppViewModel)
            {
                Shell.ValidationService.ValidateApplication((AppViewModel)app);
            }

            // Replacing the entry must not count as an edit, so a project that was clean before is
            // made clean again.
            if (!projectDirty)
            {
                ResetDirty(true);
            }

            if (app is UnloadedAppViewModel)
            {
                Shell.Output("Application '" + app.Name + "' failed to load. " + ((UnloadedAppViewModel)app).Error);
            }
            else
            {
                Shell.Output("Application '" + app.Name + "' loaded.");
            }
        }

        /// <summary>
        /// Reopens a loaded app from its file or the repository at the same index, discarding
        /// in-memory changes. The flow matches the UnloadedAppViewModel overload, but here the old
        /// entry is removed before opening.
        /// </summary>
        public async void ReloadApplication(AppViewModel loadedApp)
        {
            bool projectDirty = IsDirty;

            int index = Apps.Children.IndexOf(loadedApp);
            IAppViewModel app = null!;
            try
            {
                IsBusy = true;
                IsEnabled = false;
                using (new ApplicationService.AppOpening())
                {
                    await Task.Run(async () =>
                                   {
                                       Apps.Children.RemoveAt(index);

                                       // Here only a null Path counts as missing, so the
                                       // repository is used only when Path is null and DevGroup is
                                       // set.
                                       if ((loadedApp.Path == null) && !string.IsNullOrEmpty(loadedApp.DevGroup))
                                       {
                                           app = await Shell.ApplicationService.OpenAppFromRepositoryAsync(loadedApp.Name, loadedApp.DevGroup, true);
                                       }
                                       else
                                       {
                                           app = await Shell.ApplicationService.OpenAppAsync(loadedApp.Path, true);
                                       }

                                       app.ResetDirty(true);
                                       Apps.Children.Insert(index, app);
                                   });
                    Sort();
                }
            }
            finally
            {
                IsBusy = false;
                IsEnabled = true;
            }

            Apps.TreeIsExpanded = true;
            app.TreeIsSelected = true;

            if (app is AppViewModel)
            {
                Shell.ValidationService.ValidateApplication((AppViewModel)app);
            }

            if (!projectDirty)
            {
                ResetDirty(true);
            }

            if (app is UnloadedAppViewModel)
            {
                Shell.Output("Application '" + app.Name + "' failed to load. " + ((UnloadedAppViewModel)app).Error);
            }
            else
            {
                Shell.Output("Application '" + app.Name + "' loaded.");
            }
        }

        /// <summary>
        /// Reloads a legacy report from its existing resource and path. It puts the result back at
        /// the same index and restores the project's clean state if the project was clean before.
        /// </summary>
        public async void ReloadReport(IReportViewModel report)
        {
            bool projectDirty = IsDirty;

            // The index is looked up in LegacyReports, and is reused after the await
            // to put the reloaded report back in the same slot.
            int index = LegacyReports.Children.IndexOf(report);
            try
            {
                IsBusy = true;
                IsEnabled = false;
                // The parameter is reassigned to the reloaded view model, so everything after this
                // line, including the output message, refers to the new report.
                report = await ReportViewModel.LoadReport(report.Resource, report.Path);
                LegacyReports.Children.RemoveAt(index);
                await Task.Factory.StartNew(() =>
                                            {
                                                report.ResetDirty(true);
                                                LegacyReports.Children.Insert(index, report);
                                            });

                LegacyReports.TreeIsExpanded = true;

                if (!projectDirty)
                {
                    ResetDirty(true);
                }
            }
            finally
            {
                IsBusy = false;
                IsEnabled = true;
            }

            if (report is UnloadedReportViewModel)
            {
                Shell.Output("Report '" + report.Name + "' failed to load. " + ((UnloadedReportViewModel)report).Error);
            }
            else
            {
                Shell.Output("Report '" + report.Name + "' loaded.");
            }
        }
        
        private bool CanPublishProject()
        {
            return false;
        }

        private bool CanInstallProject()
        {
            return false;
        }
        
        /// <summary>
        /// Stops if any app has a script whose name matches a script in one of that app's workflow
        /// definitions, for example Init in both. Validation errors require confirmation, and with
        /// SaveOnInstall on, a failed save ends the install.
        /// </summary>
        private async void InstallProject()
        {
            if (Apps.Any(app => app.WorkflowDefs.Any(wd => wd.WorkflowResources.Scripts.Any(s => app.Scripts.Any(script => script.Name == s.Name)))))
            {
                Shell.ShowError("Script(s) can not have the same name defined in the Application and in WorkflowDef resources.");
                return;
            }

            if (Shell.ValidationService.HasErrors())
            {
                if (!Shell.ShowQuestion("Install Project", "There are currently errors in application(s). Do you want to continue anyway?"))
                {
                    return;
                }
            }

            if (Settings.Settings.SaveOnInstall)
            {

                var saveMenuItem = MenuDefinitions.SaveProjectMenuItem;
                if (!await IoC.Get<ICommandRouter>().GetCommandHandler(saveMenuItem.CommandDefinition).Run(IoC.Get<ICommandService>().GetCommand(saveMenuItem.CommandDefinition)))
                {
                    return;
                }
            }

            // Environment names are sorted alphabetically, and the prompt receives the whole Apps
            // collection.
            var installEnvironmentPromptViewModel = new InstallEnvironmentPromptViewModel((await Shell.ApplicationService.GetUserEnvironments()).Select(e => e.Name).OrderBy(s => s))
                                                    {Apps = Apps};

            Shell.ShowInput(Settings.Settings.Username + " Environments", null, null, null, installEnvironmentPromptViewModel);
        }

        private async void PublishProject()
        {
            // Caches each DevGroup's details and app definitions, so the repository is queried
            // once for each distinct DevGroup.
            var devGroupToApplications = new Dictionary<string, (GetDevGroup? DevGroup, List<Definition>? Definitions)>(Apps.Children.Count);
            var definitions = new List<Definition>(Apps.Children.Count);

            foreach (AppViewModel app in Apps)
            {
                // The same script-name clash check as InstallProject, applied to each app before
                // any repository call for it.
                if (app.WorkflowDefs.Any(wd => wd.WorkflowResources.Scripts.Any(s => app.Scripts.Any(script => script.Name == s.Name))))
                {
                    Shell.ShowError("Script(s) can not have the same name defined in the Application and in WorkflowDef resources.");
                    return;
                }

                // Only repository apps that have a workspace definition add definitions to the
                // gating check below.
                if (!string.IsNullOrEmpty(app.DevGroup) && (app.WorkspaceDefinition != null))
                {
                    // Retrieve applications from repository for each project.
                    if (!devGroupToApplications.TryGetValue(app.DevGroup, out (GetDevGroup? DevGroup, List<Definition>? Definitions) devGroupApps))
                    {
                        var devGroup = await Shell.ApplicationService.GetDevGroup(app.DevGroup);
                        var devGroupAppDefinitions = await Shell.ApplicationService.GetAppDefinitionsAsync(devGroup!.Name!);
                        devGroupApps = new ValueTuple<GetDevGroup?, List<Definition>?>(devGroup, devGroupAppDefinitions);
                        devGroupToApplications.Add(devGroup.Name!, devGroupApps);
                    }

                    // In a release DevGroup other than Main, the app's workspace definition must
                    // carry a source revision.
                    if (devGroupApps.DevGroup!.IsRelease && devGroupApps.DevGroup.Release != "Main")
                    {
                        // Require a source revision associated with workspace definition.
                        if (app.WorkspaceDefinition!.SourceRevision == null)
                        {
                            Shell.ShowError($"{app.DevGroup} with application '{app.Name}' has no source revision. Publishing is only allowed to a Release from a merge.");
                            return;
                        }
                    }

                    // A repository definition is matched by app name, and an app with no match is
                    // left out of the gating check.
                    Definition? definition = devGroupApps.Definitions!.FirstOrDefault(d => d.Name == app.Name);
                    if (definition != null) { definitions.Add(definition); }
                    
                }
            }
            
            // Any warning or error, not only errors, requires confirmation before publishing.
            bool hasProjectWarningsOrErrors = Shell.ValidationService.HasWarningsOrErrors();
            if (hasProjectWarningsOrErrors
                && !Shell.ShowQuestion("Publish Project", "There are currently warnings and/or errors in application(s). Do you want to continue anyway?", MahApps.Metro.IconPacks.PackIconMaterialDesignKind.WarningAmber, Colors.Yellow))
            {
                return;
            }

            // The first definition decides whether this publish is gated. Each later definition
            // must agree, and if gated must share the first one's DevGroup. For example, A and B
            // both gated in G1 passes, while B ungated or gated in G2 is rejected. With no
            // definitions, isGated stays null and the prompt gets false.
            bool? isGated = null;
            string? devGroupForGated = null;

            // Validate there is only one DevGroup for gated publishing
            foreach (Definition? definition in definitions)
            {
                if (!isGated.HasValue)
                {
                    isGated = definition.IsGated;
                    if (isGated == true)
                    {
                        devGroupForGated = definition.DevGroup;
                    }
                }
                else
                {
                    if (isGated.Value != definition.IsGated)
                    {
                        Shell.ShowError("Publish is not allowed when some applications require review and others do not.");
                        return;
                    }
                    if ((isGated == true) && (devGroupForGated != definition!.DevGroup))
                    {
                        Shell.ShowError("Publish is not allowed when applications require review and belong to different developer groups.");
                        return;
                    }
                }
            }

            // Publishing needs at least one DevGroup the user can publish to.
            IEnumerable<GetDevGroup> devGroups = (await Shell.ApplicationService.GetDevGroups()).Where(d => d.CanPublish);
            if (!devGroups.Any())
            {
                Shell.ShowError("User belongs to no publishable Developer Groups in the Application Repository.");
                return;
            }

            var publishPromptViewModel = IoC.Get<PublishPromptViewModel>();
            publishPromptViewModel.ShowDevGroup = false;
            // A project selection is required when any app's DevGroup is a release among the
            // publishable groups.
            publishPromptViewModel.IsProjectRequired = Apps.Any(a => devGroups.FirstOrDefault(dg => dg.Name == a.DevGroup)?.IsRelease == true);
            publishPromptViewModel.IsWorkItemNumberVisible = await Shell.ApplicationService.CanProvideWorkItemDetails();
            publishPromptViewModel.IsGated = isGated == true;
            publishPromptViewModel.HasWarningsOrErrors = hasProjectWarningsOrErrors;

            Shell.ShowInput("Publish to Application Repository", null, null, null, publishPromptViewModel);

            if (!publishPromptViewModel.Accepted)
            {
                return;
            }

            // A dirty project asks for confirmation because the save below always runs. A clean
            // project skips the question.
            if (IsDirty)
            {
                if (!Shell.ShowQuestion("Publish to Application Repository", "Publishing will cause the Project to save. Are you sure?"))
                {
                    return;
                }
            }

            // The Publishing scope lasts to the end of the method, so it covers both the save and
            // the publish call.
            using var _ = new ApplicationService.Publishing();

            var saveMenuItem = MenuDefinitions.SaveProjectMenuItem;
            // A failed or declined save ends the publish before anything is sent.
            if (!await IoC.Get<ICommandRouter>().GetCommandHandler(saveMenuItem.CommandDefinition).Run(IoC.Get<ICommandService>().GetCommand(saveMenuItem.CommandDefinition)))
            {
                return;
            }

            if (await Shell.ApplicationService.PublishApps(Apps, publishPromptViewModel.Comment, publishPromptViewModel.WorkItemNumber!.Value, publishPromptViewModel.SelectedProject?.ProjectId,
                                                           publishPromptViewModel.IsGated, publishPromptViewModel.Title)
                && publishPromptViewModel.IsGated)
            {
                // Earlier saving of app in project results in a patch count to add and publish (even if new service version should be the same as old one).
                // Revert it back when done.
                foreach (AppViewModel appViewModel in Apps)
                {
                    await appViewModel.UndoAsync();
                }
            }

            // Status icons and the repository explorer are refreshed after the publish call,
            // whatever it returned.
            Apps.Apply(a => a.NotifyOfPropertyChange(@"StatusIconSource"));
            IoC.Get<ApplicationRepositoryExplorerViewModel>().RefreshRepo();
        }

        #region Private CopyPaste
        private bool CanPaste()
        {
            ClipboardService clipboardService = IoC.Get<ClipboardService>();
            bool canPaste = clipboardService.HasItems && clipboardService.GetItemsType() == typeof (AppViewModel);
            if (canPaste)
            {
                if (!clipboardService.Get<AppViewModel>().Single().IsViewModelInitialized)
                {
                    clipboardService.Clear();
                    canPaste = false;
                }
            }
            return canPaste;
        }

        /// <summary>
        /// Asks for a name, where null means cancel, then builds a new app from the copied app's
        /// resource, marks it dirty so Save writes it, adds it, renames it and registers it with
        /// the application service.
        /// </summary>
        private void Paste(ICloneableViewModel viewModel)
        {
            var app = (AppViewModel)viewModel;
            if (app != null)
            {
                string? name = Shell.ShowInput("Copy Application", "Enter a name for the copied application:", "The name of the application is invalid.", n => Shell.ApplicationService.IsValidName(n));
                if (name == null)
                {
                    return;
                }
                using (new ApplicationService.AppOpening())
                {
                    var copiedApp = new AppViewModel(new alnevan.galnelio.app.App(app.Resource, false));
                    copiedApp.IsDirty = true;
                    Apps.Children.Add(copiedApp);
                    copiedApp.Name = name;
                    copiedApp.TreeIsSelected = true;
                    Shell.ApplicationService.AddApp(copiedApp);
                    IsDirty = true;
                }
            }
        }
        #endregion

        /// <summary>
        /// Explicit interface implementation that runs the public handler synchronously and returns
        /// a completed task.
        /// </summary>
        Task IHandle<EnvironmentChangedEventMessage>.HandleAsync(EnvironmentChangedEventMessage message, CancellationToken cancellationToken)
        {
            Handle(message);
            return Task.CompletedTask;
        }

        public void Handle(EnvironmentChangedEventMessage message)
        {
            // First throws if no item named PublishProject exists, so this relies on
            // OnInitializeViewModel having added it.
            TreeItemMenuViewModel publishProjectMenuItem = TreeMenuItems.First(mi => mi is { Name: "PublishProject" });
            // Re-evaluates the publish item's CanExecute, so its enabled state follows the
            // environment change.
            publishProjectMenuItem.RequeryCanExecute();
        }

        Task IHandle<InspectorSelectionChangedEventMessage>.HandleAsync(InspectorSelectionChangedEventMessage message, CancellationToken cancellationToken)
        {
            Handle(message);
            return Task.CompletedTask;
        }

        /// <summary>
        /// When the inspector moves to a tree item that is not visible in the tree, the tree
        /// selection is cleared. Selections that are not tree items are ignored.
        /// </summary>
        public void Handle(InspectorSelectionChangedEventMessage message)
        {
            var selection = message.Current as TreeItemViewModel;
            if (selection != null && !selection.TreeIsVisible)
            {
                TreeSelectedItem = null;
            }
        }
    }
}
