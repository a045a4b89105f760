/*
 * Exposes an execute-script activity's settings to the editor. The Name property is hidden and
 * always empty, and no property editors are added to the inspector. The platform script and the
 * condition list become child nodes of the parent view model during initialization. Both child
 * view models are built in the constructor, so OnInitializeViewModel relies on them already
 * existing.
 */
using alnevan.resourcebuilder.kBuilder.Core;
using System.ComponentModel;
using Gemini.Modules.Inspector;
using alnevan.galnelio.condition;
using alnevan.galnelio.workflow.activity;
using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.resourcebuilder.kBuilder.Inspectors;
using alnevan.resourcebuilder.kBuilder.Project.App.Shared.Conditional;
using alnevan.resourcebuilder.kBuilder.Project.App.Shared.ScriptSettings;

namespace alnevan.resourcebuilder.kBuilder.Project.App.WorkflowDef.WorkflowActivity.Settings
{
    public class ExecuteScriptSettingsViewModel: SettingsViewModel<ExecuteScriptActivitySettings>
    {
		[Browsable(false)]
		public override string Name
		{
			get { return null; }
			set { }
		}

        public ScriptSettingsViewModel PlatformScript { get; private set; }

        public CollectionViewModel<ConditionalViewModel> Conditions { get; private set; }

        public ExecuteScriptSettingsViewModel(ExecuteScriptActivitySettings settings) : base(settings)
        {
            PlatformScript = new ScriptSettingsViewModel(settings.PlatformScript) { DisplayName = "Platform Script", CanRemove = false };
            // The factory lambda wraps each Conditional in the resource's Conditions list, and
            // IsSortedCollection is turned off for this list.
            Conditions = new ResourceCollectionViewModel<ConditionalViewModel, Conditional>("Conditional.png", Resource.Conditions,
                    c => new ConditionalViewModel(c))
                { DisplayName = "Conditions", IsSortedCollection = false };
        }
		public override void AddPropertyEditors(InspectableObjectBuilder builder)
		{
		}

		/// <summary>
		/// Adds the children before calling the base, and needs ParentViewModel to be assigned
		/// already, because a null parent makes the Children access throw.
		/// </summary>
		protected override void OnInitializeViewModel()
        {
            ParentViewModel.Children.Add(PlatformScript);
            ParentViewModel.Children.Add(Conditions);
            base.OnInitializeViewModel();
        }


    }
}
