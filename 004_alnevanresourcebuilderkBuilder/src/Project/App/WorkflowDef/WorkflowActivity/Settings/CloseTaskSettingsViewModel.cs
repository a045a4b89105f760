/*
 * Exposes the StepName and TaskName strings of a CloseTaskActivitySettings object as inspector
 * text boxes and writes edits directly into that object. Setters raise DirtyNotifyOfPropertyChange
 * only when the value really changes. WorkflowActivityViewModel creates this view model for
 * CloseTask activities and asks it to add its editors to the activity's inspector.
 */
using Gemini.Modules.Inspector;
using alnevan.galnelio.workflow.activity;
using System.ComponentModel;

namespace alnevan.resourcebuilder.kBuilder.Project.App.WorkflowDef.WorkflowActivity.Settings
{
    public class CloseTaskSettingsViewModel : SettingsViewModel<CloseTaskActivitySettings>
    {
        /// <summary>
        /// Returns null and ignores writes, so no name editor appears for the settings.
        /// </summary>
        [Browsable(false)]
        public override string Name { get { return null; } set { ; } }

        [DisplayName("Step Name")]
        public string StepName
        {
            get { return Resource.StepName; }
            set
            {
                // The comparison stops an unchanged value from marking the settings dirty.
                if (Resource.StepName != value)
                {
                    Resource.StepName = value;
                    DirtyNotifyOfPropertyChange(nameof(StepName));
                }
            }
        }

        [DisplayName("Task Name")]
        public string TaskName
        {
            get { return Resource.TaskName; }
            set
            {
                if (Resource.TaskName != value)
                {
                    Resource.TaskName = value;
                    DirtyNotifyOfPropertyChange(nameof(TaskName));
                }
            }
        }

        public CloseTaskSettingsViewModel(CloseTaskActivitySettings settings) : base(settings)
        { }

        /// <summary>
        /// Both editors share one collapsible "Settings" group, with StepName listed first.
        /// </summary>
        public override void AddPropertyEditors(InspectableObjectBuilder builder)
        {
            builder
                .WithCollapsibleGroup("Settings", g => g
                    .WithTextBoxEditor(this, p => p.StepName)
                    .WithTextBoxEditor(this, p => p.TaskName));
        }

        protected override void OnInitializeViewModel()
        {
            base.OnInitializeViewModel();
        }
    }
}
