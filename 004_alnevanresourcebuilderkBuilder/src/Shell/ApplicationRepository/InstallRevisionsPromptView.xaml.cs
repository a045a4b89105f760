/*
 * Prompt that lists an installed application's revisions and, on Compare, opens a compare between
 * the local workspace definition and the installed definition text. The caller fills AppName,
 * DevGroup, InstalledAppDef and Revisions before the prompt initializes, because OnInitialize adds
 * AppName to the title and LaunchCompare reads the others. While the compare is being prepared
 * IsEnabled is false, and CanClose uses that flag to refuse closing. The flag is restored before
 * the prompt closes itself and again in a finally block.
 */
using Caliburn.Micro;
using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.resourcebuilder.kBuilder.Services;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Text;
using System.Threading.Tasks;
using System.Windows;

namespace alnevan.resourcebuilder.kBuilder.Shell.ApplicationRepository
{
    /// <summary>
    /// Interaction logic for InstallRevisionsPromptView.xaml
    /// </summary>
    public partial class InstallRevisionsPromptView
    {
        public InstallRevisionsPromptView()
        {
            InitializeComponent();
        }
    }

    [Export(typeof(InstallRevisionsPromptViewModel))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class InstallRevisionsPromptViewModel : PromptViewModel
    {
        private bool _isEnabled = true;

        private ObservableCollection<Revision> _revisions;
        private string _appName;
        private string _devGroup;
        private string _installedAppDef;

        public InstallRevisionsPromptViewModel()
        {
            // The prompt's OK and Cancel actions are relabelled as Compare and Close.
            OKButtonText = "Compare";
            CancelButtonText = "Close";
        }

        public bool IsEnabled
        {
            get => _isEnabled;
            set
            {
                if (_isEnabled != value)
                {
                    _isEnabled = value;
                    NotifyOfPropertyChange(() => IsEnabled);
                }
            }
        }

        public ObservableCollection<Revision> Revisions
        {
            get => _revisions;
            set
            {
                if (_revisions != value)
                {
                    _revisions = value;
                    NotifyOfPropertyChange(() => Revisions);
                }
            }
        }

        public string AppName
        {
            get => _appName;
            set
            {
                if (_appName != value)
                {
                    _appName = value;
                    NotifyOfPropertyChange(() => AppName);
                }
            }
        }

        public string DevGroup
        {
            get => _devGroup;
            set
            {
                if (_devGroup != value)
                {
                    _devGroup = value;
                    NotifyOfPropertyChange(() => DevGroup);
                }
            }
        }

        public string InstalledAppDef
        {
            get => _installedAppDef;
            set
            {
                if (_installedAppDef != value)
                {
                    _installedAppDef = value;
                    NotifyOfPropertyChange(() => InstalledAppDef);
                }
            }
        }

        protected override void OnInitialize()
        {
            IsInputVisible = false;
            DisplayName += " - " + AppName;

            base.OnInitialize();
        }

        /// <summary>
        /// Vetoes closing while a compare is being prepared; otherwise defers to the base prompt's
        /// close logic.
        /// </summary>
        public override void CanClose(Action<bool> callback)
        {
            if (!IsEnabled)
            {
                callback(false);
            }
            else
            {
                base.CanClose(callback);
            }
        }

        public override async void OK()
        {
            await LaunchCompare();
        }

        /// <summary>
        /// Looks up the workspace definition for DevGroup and AppName, writes InstalledAppDef to a
        /// temp .xml file as UTF-8, closes the prompt, launches the compare of the two files, then
        /// tries to delete the temp file.
        /// </summary>
        private async Task LaunchCompare()
        {
            var mergeService = IoC.Get<MergeService>();

            try
            {
                IsEnabled = false;

                // get workspace
                var workspace = await IoC.Get<ShellViewModel>().ApplicationService.WorkspaceService.GetWorkspaceDefinitionAsync(DevGroup, AppName);

                // save installed app def to temp file
                string installedAppPath = PathHelper.GetTempFileName(".xml");
                // The writer is disposed before the compare starts, so the text is on disk when
                // the compare reads it; false means overwrite rather than append.
                using (var sw = new System.IO.StreamWriter(installedAppPath, false, Encoding.UTF8))
                {
                    await sw.WriteAsync(InstalledAppDef);
                }
                // Must be re-enabled before TryClose, since CanClose refuses to close while
                // IsEnabled is false.
                IsEnabled = true;

                TryClose();
                // deleteSource: false keeps the temp file for the compare; it is removed below
                // through TryDeleteAsync once this call returns.
                await mergeService.LaunchCompare(workspace.FullPath, "Local-" + AppName, installedAppPath, "Installed-" + AppName, deleteSource: false);

                // cleanup
                await FileHelper.TryDeleteAsync(installedAppPath);
            }
            finally
            {
                // Runs on failure too, e.g. if the workspace lookup throws, so the prompt is not
                // left disabled and unclosable.
                IsEnabled = true;
            }            
        }

        /// <summary>
        /// Row item for the Revisions list, holding a display name and a numeric revision id, both
        /// fixed at construction.
        /// </summary>
        public sealed class Revision : PropertyChangedBase
        {
            private InstallRevisionsPromptViewModel _parent;

            public Revision(InstallRevisionsPromptViewModel parent, string name, long revisionId)
            {
                _parent = parent;
                Name = name;
                RevisionId = revisionId;
            }

            public string Name { get; private set; }
            public long RevisionId { get; private set; }
        }
    }
}
