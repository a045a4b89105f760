/*
 * Exposes the two string fields of a CancelSignatureRequestActivitySettings object as inspector
 * properties and writes every edit straight through to that object. Each setter first compares the
 * new value with the stored one, so re-entering the same text neither assigns nor raises
 * DirtyNotifyOfPropertyChange. AddPropertyEditors puts both fields as text boxes in one
 * collapsible "Settings" group. WorkflowActivityViewModel creates this view model for
 * CancelSignatureRequest activities and hands its inspector builder to it.
 */
using Gemini.Modules.Inspector;
using alnevan.galnelio.workflow.activity;
using System.ComponentModel;

namespace alnevan.resourcebuilder.kBuilder.Project.App.WorkflowDef.WorkflowActivity.Settings
{
    public class CancelSignatureRequestSettingsViewModel : SettingsViewModel<CancelSignatureRequestActivitySettings>
    {
        /// <summary>
        /// The getter returns null and the setter discards its value, so this view model has no
        /// name of its own and the inspector does not show one.
        /// </summary>
        [Browsable(false)]
        public override string Name { get { return null; } set { ; } }

        [DisplayName("Completed Target Workflow Action")]
        public string CompletedTargetWorkflowAction
        {
            get { return Resource.CompletedTargetWorkflowAction; }
            set
            {
                // Only a real change marks the settings dirty; assigning the same string is a
                // no-op.
                if (Resource.CompletedTargetWorkflowAction != value)
                {
                    Resource.CompletedTargetWorkflowAction = value;
                    DirtyNotifyOfPropertyChange(nameof(CompletedTargetWorkflowAction));
                }
            }
        }

        [DisplayName("Canceled Reason")]
        public string CanceledReason
        {
            get { return Resource.CanceledReason; }
            set
            {
                if (Resource.CanceledReason != value)
                {
                    Resource.CanceledReason = value;
                    DirtyNotifyOfPropertyChange(nameof(CanceledReason));
                }
            }
        }

        public CancelSignatureRequestSettingsViewModel(CancelSignatureRequestActivitySettings settings) : base(settings)
        { }

        /// <summary>
        /// The chain order sets the on-screen order: CompletedTargetWorkflowAction above
        /// CanceledReason inside the single "Settings" group.
        /// </summary>
        public override void AddPropertyEditors(InspectableObjectBuilder builder)
        {
            builder
                .WithCollapsibleGroup("Settings", g => g
                    .WithTextBoxEditor(this, p => p.CompletedTargetWorkflowAction)
                    .WithTextBoxEditor(this, p => p.CanceledReason));
        }

        protected override void OnInitializeViewModel()
        {
            base.OnInitializeViewModel();
        }
    }
}
