/*
 * Loads the developer groups and application definitions from the application service into
 * per-group view models, and lets the user view history for or unpublish the definition selected
 * in a group. Initialization runs the two service calls inside the shell's progress prompt and
 * builds the group list once from the results. The history and unpublish actions both read the
 * current SelectedDevGroup and its SelectedDefinition. A successful unpublish replaces that
 * group's definition list with a copy that lacks the removed name.
 */
using alnevan.resourcebuilder.kBuilder.Services;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;
using AppRepository.Client.Model;
using Caliburn.Micro;

namespace alnevan.resourcebuilder.kBuilder.Shell.ApplicationRepository
{
    /// <summary>
    /// Interaction logic for ApplicationRepositoryView.xaml
    /// </summary>
    public partial class ApplicationRepositoryView
    {
        public ApplicationRepositoryView()
        {
            InitializeComponent();
            Loaded += OnLoaded;
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
        }
    }

    /// <summary>
    /// View model for the application repository view.
    /// </summary>
    [Export(typeof(ApplicationRepositoryViewModel))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class ApplicationRepositoryViewModel : PromptViewModel
    {
        private IEnumerable<DevGroupViewModel> _devGroups;
        private DevGroupViewModel _selectedDevGroup;

        /// <summary>
        /// Gets or sets a value with dev groups.
        /// </summary>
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

        /// <summary>
        /// The setter always raises notifications, even when the same group is assigned again;
        /// CanUnpublish is raised first so bound controls re-read it for the new group.
        /// </summary>
        public DevGroupViewModel SelectedDevGroup
        {
            get { return _selectedDevGroup; }
            set
            {
                _selectedDevGroup = value;
                NotifyOfPropertyChange(() => CanUnpublish);
                NotifyOfPropertyChange(() => SelectedDevGroup);
            }
        }

        public bool CanUnpublish => false;

        public bool IsHistoryEnabled => SelectedDevGroup?.SelectedDefinition != null;

       /// <summary>
       /// initializes a new instance of <see cref="ApplicationRepositoryViewModel"/>.
       /// </summary>
        public ApplicationRepositoryViewModel()
        {
        }

        /// <inheritdoc />
        protected override void OnInitialize()
        {
            IoC.Get<ShellViewModel>().ShowProgress("Application Repository", "Fetching Application Definitions...", async () =>
            {
                var applicationService = IoC.Get<ApplicationService>();
                // If the service returns null, DevGroups keeps its previous value, which is null
                // on first initialization.
                var devGroups = await applicationService.GetDevGroups();

                if (devGroups == null)
                    return;

                // All definitions are fetched in one call and then split per group by matching
                // DevGroup against the group name.
                var applicationDefinitions = await applicationService.GetAppDefinitionsAsync();

                // ToArray runs the projection once, so each enumeration of DevGroups yields the
                // same view model instances and a selection stays valid.
                DevGroups = devGroups.Select(devGroup =>
                {
                    var devGroupViewModel = new DevGroupViewModel(this, false)
                    {
                        Name = devGroup.Name,
                        CanPublish = devGroup.CanPublish
                    };
                    // ResetDirty is called after Name and CanPublish are set, so those initial
                    // assignments are not left counted as changes; Definitions is assigned
                    // afterwards.
                    devGroupViewModel.ResetDirty(false);
                    // For example, definitions "b" and "a" belonging to group X become ["a", "b"]
                    // for X, and a group with no matching definitions gets an empty array.
                    devGroupViewModel.Definitions = applicationDefinitions.Where(d => d.DevGroup == devGroup.Name)
                        .Select(d => d.Name).OrderBy(s => s).ToArray();
                    return devGroupViewModel;
                }).ToArray();
            }, 2000, false);

            base.OnInitialize();
        }

        /// <summary>
        /// Show history of the selected application.
        /// </summary>
        public void History()
        {
            // Requires SelectedDevGroup to be non-null; otherwise the next lines throw.
            var viewModel = IoC.Get<HistoryPromptViewModel>();
            viewModel.AppName = SelectedDevGroup.SelectedDefinition;
            viewModel.DevGroup = SelectedDevGroup.Name;
            IoC.Get<ShellViewModel>().ShowInput("History", null, null, null, viewModel, null);
        }

        /// <summary>
        /// Unpublish a selected application.
        /// </summary>
        public async void Unpublish()
        {
            var shell = IoC.Get<ShellViewModel>();

            if (!shell.ShowQuestion("Unpublish", "The application will be removed from the repository and all environments in the developer group. Are you sure?"))
                return;

            var service = IoC.Get<ApplicationService>();
            // The local list changes only when the service reports success; a false result leaves
            // the group's definitions as they were.
            if (await service.Unpublish(SelectedDevGroup.SelectedDefinition, SelectedDevGroup.Name))
            {
                // Definitions is copied to a list because it may be a fixed-size array; Remove
                // drops only the first matching name.
                var list = SelectedDevGroup.Definitions.ToList();
                list.Remove(SelectedDevGroup.SelectedDefinition);
                // The selection is cleared before the list is replaced, so it never points at a
                // name that is no longer listed.
                SelectedDevGroup.SelectedDefinition = null;
                SelectedDevGroup.Definitions = list;
            }
        }
    }
}
