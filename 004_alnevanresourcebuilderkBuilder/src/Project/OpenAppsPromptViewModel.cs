/*
 * Collects application XML files and, unless ModifyExisting is set, a workspace folder before the
 * prompt can be confirmed. File and folder dialogs fill Files and WorkspacePath, and each change
 * raises CanOK and the dependent enable flags so bound controls refresh. OK assigns Input and
 * hands off to the base prompt.
 */
using System.Linq.Expressions;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Shell;
using Microsoft.Win32;
using WPFFolderBrowser;

namespace alnevan.resourcebuilder.kBuilder.Project
{
    public class OpenAppsPromptViewModel : PromptViewModel
    {
        /// <summary>
        /// Defaults to true, so at start the workspace path is disabled and OK needs only files.
        /// </summary>
        bool _modifyExisting = true;
        string _workspacePath;

        public OpenAppsPromptViewModel() { }

        public OwnerObservableCollection<string> Files { get; private set; } = new OwnerObservableCollection<string>();

        public string WorkspacePath
        {
            get { return _workspacePath; }
            set
            {
                _workspacePath = value;
                NotifyOfPropertyChange(() => WorkspacePath);
                NotifyOfPropertyChange(() => CanOK);
            }
        }
        public bool ModifyExisting
        {
            get { return _modifyExisting; }
            set
            {
                _modifyExisting = value;
                NotifyOfPropertyChange(() => ModifyExisting);
                NotifyOfPropertyChange(() => WorkspacePathIsEnabled);
                NotifyOfPropertyChange(() => CanBrowseWorkspace);
                NotifyOfPropertyChange(() => CanOK);
            }
        }
        public bool WorkspacePathIsEnabled { get { return !ModifyExisting; } }
        public bool CanBrowseWorkspace { get { return !ModifyExisting; } }
        /// <summary>
        /// Example: ModifyExisting false with an empty path gives false even with three files;
        /// ModifyExisting true with one file gives true.
        /// </summary>
        public bool CanOK { get { return (ModifyExisting || !string.IsNullOrEmpty(WorkspacePath)) && Files.Count > 0; } }

        public void BrowseFiles()
        {
            var dlg = new OpenFileDialog();
            // Both filter entries match *.xml files.
            dlg.Filter = "Application XML (*.xml)|*.xml|All Application Files|*.xml";
            dlg.Multiselect = true;

            bool? result = dlg.ShowDialog();

            // Only a confirmed dialog replaces the list; cancelling keeps the previous selection.
            if (result == true)
            {
                Files.Clear();
                Files.AddRange(dlg.FileNames);
                // CanOK is computed from Files.Count, so it has to be raised by hand after the
                // collection changes.
                NotifyOfPropertyChange(() => CanOK);
            }
        }

        public void BrowseWorkspace()
        {
            var dlg = new WPFFolderBrowserDialog
            {
                Title = "Choose the workspace location"
            };

            var result = dlg.ShowDialog();

            if (result == true)
            {
                // Assigning through the property raises CanOK, which can enable OK when
                // ModifyExisting is false and files are chosen.
                WorkspacePath = dlg.FileName;
            }
        }

        public override void OK()
        {
            // Input gets a fixed value before the base OK runs; the chosen files and path remain
            // on this object's properties.
            Input = "Valid";
            base.OK();
        }
    }
}
