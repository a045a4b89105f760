/*
 * Stands in the project tree for a report that could not be loaded. It keeps the report's name,
 * path, error text and original path, shows the name with an "(Unavailable)" suffix and cannot be
 * opened. Its Reload and Remove menu items hand the node to the nearest ancestor ProjectViewModel.
 * Path is the only property offered for editing in the inspector. Changing Path or Error marks the
 * node dirty.
 */
using alnevan.galnelio.report;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Helpers;
using System;
using System.ComponentModel;

namespace alnevan.resourcebuilder.kBuilder.Project.App.Report
{
    [LocalizedDisplayName(typeof(UnloadedReportViewModel))]
    public sealed class UnloadedReportViewModel : TreeItemViewModel, IReportViewModel
    {
        #region Private fields
        private string _name;
        private string _path;
        private string _error;
        #endregion

        #region Public properties

        [ReadOnly(true)]
        [LocalizedDisplayName(typeof(UnloadedReportViewModel), "Name")]
        [LocalizedDescription(typeof(UnloadedReportViewModel), "Name")]
        public override string Name
        {
            get { return _name; }
            set
            {
                if (_name != value)
                {
                    _name = value;
                    NotifyOfPropertyChange(() => Name);
                }
            }
        }

        public override bool CanOpen => false;
        public override string DisplayName
        {
            get => base.DisplayName;
            set
            {
                // Every assigned value gets the suffix appended, so "Sales" is stored as "Sales
                // (Unavailable)".
                base.DisplayName = $"{value} (Unavailable)"; 
            }
        }
        public override Uri IconSource => ImageSourceHelper.GetResource("Report.png");
        [Browsable(false)]
        public alnevan.galnelio.report.Report Resource { get; set; }

        [Browsable(false)]
        [LocalizedDisplayName(typeof(UnloadedReportViewModel), "Path")]
        [LocalizedDescription(typeof(UnloadedReportViewModel), "Path")]
        public string Path
        {

            get { return _path; }
            set
            {
                if (_path != value)
                {
                    _path = value;
                    DirtyNotifyOfPropertyChange(() => Path);
                    // IsDirty is set explicitly after the notification, so any real change marks
                    // the node as modified.
                    IsDirty = true;
                }
            }
        }
        [Browsable(false)]
        public string Error
        {

            get { return _error; }
            set
            {
                if (_error != value)
                {
                    _error = value;
                    DirtyNotifyOfPropertyChange(() => Error);
                    IsDirty = true;
                }
            }
        }
        [Browsable(false)]
        public string OriginalPath { get; set; }

        #endregion Public properties
        public UnloadedReportViewModel() : base(false)
        {
            // Both menu items only delegate to the project; this node holds no loading or removal
            // logic.
            TreeMenuItems.Add(new TreeItemMenuViewModel()
            {
                Label = "Reload",
                ExecuteAction = ReloadReport
            });
            TreeMenuItems.Add(new TreeItemMenuViewModel()
            {
                Label = "Remove",
                ExecuteAction = RemoveReport
            });
        }

        protected override void OnInitializedViewModel()
        {
            // DisplayName is set only after initialization, from whatever Name holds then. A later
            // Name change does not update the displayed text.
            DisplayName = Name;
            base.OnInitializedViewModel();
        }

        protected override Gemini.Modules.Inspector.InspectableObjectBuilder CreateInspectableObjectBuilder()
        {
            // Path gets a plain text editor in the general group, even though the property is
            // hidden from automatic browsing by Browsable(false).
            return base.CreateInspectableObjectBuilder()
                .WithCollapsibleGroup(GeneralCategory, g => g
                    .WithEditor(this, x => x.Path, new Gemini.Modules.Inspector.Inspectors.TextBoxEditorViewModel<string>()));
        }

        private void ReloadReport()
        {
            // The ancestor lookup assumes this node sits under a ProjectViewModel in the tree.
            var project = GetAncestorViewModel<ProjectViewModel>();
            project.ReloadReport(this);
        }
        private void RemoveReport()
        {
            var project = GetAncestorViewModel<ProjectViewModel>();
            project.RemoveReport(this);
        }
    }
}
