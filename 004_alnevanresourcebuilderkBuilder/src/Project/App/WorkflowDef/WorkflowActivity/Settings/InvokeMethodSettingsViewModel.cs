/*
 * Edits an invoke-method activity's settings. ClassName and MethodName read and write straight
 * through to the underlying resource and are shown as text boxes in a collapsible Settings group
 * of the inspector. The platform script and the conditions list are built in the constructor and
 * added to the parent view model's children during initialization, as in the execute-script
 * settings. Name is hidden from browsing and always returns null, and anything assigned to it is
 * dropped.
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
    public class InvokeMethodSettingsViewModel : SettingsViewModel<InvokeMethodActivitySettings>
    {
		[Browsable(false)]
		public override string Name
		{
			get { return null; }
			set { }
		}

        [DisplayName("Class Name")]
        public string ClassName
        {
            get { return Resource.ClassName; }
            set
            {
                // The change notification fires only when the value differs, so assigning the same
                // class name again leaves the view model untouched. The string comparison here is
                // ordinal and handles null on either side.
                if (Resource.ClassName != value)
                {
                    Resource.ClassName = value;
                    DirtyNotifyOfPropertyChange(nameof(ClassName));
                }
            }
        }

        [DisplayName("Method Name")]
        public string MethodName
        {
            get { return Resource.MethodName; }
            set
            {
                if (Resource.MethodName != value)
                {
                    Resource.MethodName = value;
                    DirtyNotifyOfPropertyChange(nameof(MethodName));
                }
            }
        }

        public ScriptSettingsViewModel PlatformScript { get; private set; }

        public CollectionViewModel<ConditionalViewModel> Conditions { get; private set; }

        public InvokeMethodSettingsViewModel(InvokeMethodActivitySettings settings) : base(settings)
        {
            PlatformScript = new ScriptSettingsViewModel(settings.PlatformScript) { DisplayName = "Platform Script", CanRemove = false };
            Conditions = new ResourceCollectionViewModel<ConditionalViewModel, Conditional>("Conditional.png", Resource.Conditions,
                    c => new ConditionalViewModel(c))
                { DisplayName = "Conditions", IsSortedCollection = false };
        }
		public override void AddPropertyEditors(InspectableObjectBuilder builder)
		{
			builder
				.WithCollapsibleGroup("Settings", g => g
					.WithTextBoxEditor(this, p => p.ClassName)
					.WithTextBoxEditor(this, p => p.MethodName));
		}

		protected override void OnInitializeViewModel()
        {
            // ParentViewModel must already be assigned when this runs, or the Children access
            // throws before the base initialization is reached.
            ParentViewModel.Children.Add(PlatformScript);
            ParentViewModel.Children.Add(Conditions);
            base.OnInitializeViewModel();
        }


    }
}
