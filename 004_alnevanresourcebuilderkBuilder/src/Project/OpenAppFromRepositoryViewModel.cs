/*
 * Lets the user pick an application definition from a repository and load it into the current
 * project. On initialization it fetches dev groups and all definitions through ApplicationService,
 * then builds one DevGroupViewModel per group holding that group's sorted definition names. OK
 * closes the document and copies the chosen definition into the local workspace if it is not there
 * yet. It then opens the application and adds it to the project explorer's Apps node. Cancel just
 * closes.
 */
using System.Collections.Generic;
using System.Linq;

namespace alnevan.resourcebuilder.kBuilder.Project
{
    using Shell.ApplicationRepository;
    using AppRepository.Client.Model;
    using Gemini.Framework;
    using Services;
    using Shell;
    using App;
    using ProjectExplorer;
    using Caliburn.Micro;

    public class OpenAppFromRepositoryViewModel : Document
    {
        /// <summary>
        /// Both flags start true; the IsOKEnabled getter also requires a selected group and
        /// definition, so this flag alone never enables OK.
        /// </summary>
        bool _isOKEnabled = true;
        bool _isCancelEnabled = true;

        public OpenAppFromRepositoryViewModel()
        {
            DisplayName = "Open Application from Repository";
        }

        private IEnumerable<DevGroupViewModel> _devGroups;

        public IEnumerable<DevGroupViewModel> DevGroups
        {
            get { return _devGroups; }
            set
            {
                if (_devGroups != value)
                {
                    _devGroups = value;
                    NotifyOfPropertyChange(() => DevGroups);
                }
            }
        }

        DevGroupViewModel _selectedDevGroup;
        public DevGroupViewModel SelectedDevGroup
        {
            get { return _selectedDevGroup; }
            set
            {
                // IsOKEnabled depends on the selected group, so changing it notifies that property
                // as well; a definition change inside the same group is not raised from this
                // class.
                _selectedDevGroup = value;
                NotifyOfPropertyChange(() => IsOKEnabled);
                NotifyOfPropertyChange(() => SelectedDevGroup);
            }
        }

        public bool IsOKEnabled 
        {
            get
            {
                // Example: with the flag true but SelectedDevGroup null, or a group whose
                // SelectedDefinition is null, the result is false and OK stays disabled.
                return _isOKEnabled && SelectedDevGroup != null && SelectedDevGroup.SelectedDefinition != null; 
            }
            set
            {
                // Compares the backing flag, not the computed value, so setting true while nothing
                // is selected changes the flag but the getter still returns false.
                if (_isOKEnabled != value)
                {
                    _isOKEnabled = value;
                    NotifyOfPropertyChange(() => IsOKEnabled);
                }
            }
        }

        public bool IsCancelEnabled
        {
            get { return _isCancelEnabled; }
            set
            {
                if (_isCancelEnabled != value)
                {
                    _isCancelEnabled = value;
                    NotifyOfPropertyChange(() => IsCancelEnabled);
                }
            }
        }

        protected override void OnInitialize()
        {
            // The fetch runs as an async callback inside the shell's progress display; the
            // remaining arguments are passed straight to ShowProgress.
            IoC.Get<ShellViewModel>().ShowProgress("Application Definition List", "Fetching Application Definitions...", async () =>
            {
                var appService = IoC.Get<ApplicationService>();
                var devGroups = await appService.GetDevGroups();

                // A null group list leaves DevGroups unset and skips the definitions request.
                if (devGroups == null) return;

                // All definitions are fetched in one call and filtered per group below, rather
                // than being requested group by group.
                var appDefs = await appService.GetAppDefinitionsAsync();

                // ToArray materializes the projection, so each DevGroupViewModel is created once
                // rather than on every enumeration of DevGroups.
                DevGroups = devGroups.Select(devGroup =>
                {
                    var dgvm = new DevGroupViewModel(this, true)
                    {
                        Name = devGroup.Name,
                        CanPublish = devGroup.CanPublish
                    };
                    // Resets the dirty state after the initializer has assigned Name and
                    // CanPublish.
                    dgvm.ResetDirty(false);

                    // Example: definitions (Beta, G1), (Alpha, G1) and (Gamma, G2) give G1 the
                    // array [Alpha, Beta]; a group with no definitions gets an empty array.
                    dgvm.Definitions = (from d in appDefs where d.DevGroup == devGroup.Name select d.Name).OrderBy(s => s).ToArray();
                    return dgvm;
                }).ToArray();
            }, 2000, false);

            base.OnInitialize();
        }

        public async void OK()
        {
            // The document closes before loading starts, and the remaining work reports progress
            // only through the shell output.
            TryClose(true);

            var shell = IoC.Get<ShellViewModel>();
            var appService = IoC.Get<ApplicationService>();
            shell.Output("Loading application '" + SelectedDevGroup.SelectedDefinition + "'...", true);

            try
            {
                // A definition missing from the local workspace is fetched from the repository and
                // stored before the application is opened.
                if (await appService.WorkspaceService.GetWorkspaceDefinitionAsync(SelectedDevGroup.Name, SelectedDevGroup.SelectedDefinition) == null)
                {
                    // We don't have it in our local definition list, so we need to put it there.
                    var def = await appService.GetAppDefinitionAsync(SelectedDevGroup.SelectedDefinition, SelectedDevGroup.Name);
                    await appService.WorkspaceService.AddUpdateDefinitionAsync(def.DevGroup, def.Name, def.AppRevisionId, null, def.Content, true, true);
                }

                var app = await appService.OpenAppFromRepositoryAsync(SelectedDevGroup.SelectedDefinition, SelectedDevGroup.Name, clearCache: true);
                // The project changes happen inside an ApplicationService.AppOpening scope, which
                // the using block disposes once the app is added and selected and the project and
                // its Apps node are marked dirty.
                using (new ApplicationService.AppOpening())
                {
                    var project = IoC.Get<IProjectExplorer>().Project;
                    project.Apps.Children.Add(app);
                    app.TreeIsSelected = true;
                    project.IsDirty = true;
                    project.Apps.IsDirty = true;
                }
                shell.Output("Application '" + SelectedDevGroup.SelectedDefinition + "' loaded.", true);
            }
            catch (System.Exception ex)
            {
                // Any exception from the workspace, repository or project steps is written to the
                // output by its message only and is not rethrown.
                shell.Output("Failed to load application '" + SelectedDevGroup.SelectedDefinition + "': " + ex.Message, true);
            }
        }

        public void Cancel()
        {
            // Closes with a false result and leaves the project untouched.
            TryClose(false);
        }
    }
}
