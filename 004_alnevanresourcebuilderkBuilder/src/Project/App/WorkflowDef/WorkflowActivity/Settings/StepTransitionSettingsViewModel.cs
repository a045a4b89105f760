/*
 * Lets a user edit a step transition activity. Source, Target, the transition type,
 * ExitCurrentStep and OverrideParticipantMode map straight onto the StepTransitionActivitySettings
 * resource, and OverrideParticipantMode is translated between the resource's own boolean type and
 * a nullable bool. The When conditions list is built in the constructor, given a tree menu entry
 * that prompts for a name and adds a new condition, and attached under the parent view model
 * during initialization. Name is hidden and always null.
 */
using Gemini.Modules.Inspector;
using alnevan.resourcebuilder.kBuilder.Core;
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using alnevan.galnelio.condition;
using alnevan.galnelio.workflow;
using alnevan.galnelio.workflow.activity;
using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.resourcebuilder.kBuilder.Inspectors;
using alnevan.resourcebuilder.kBuilder.Project.App.Shared.Conditional;

namespace alnevan.resourcebuilder.kBuilder.Project.App.WorkflowDef.WorkflowActivity.Settings
{
    public class StepTransitionSettingsViewModel : SettingsViewModel<StepTransitionActivitySettings>
    {
		[Browsable(false)]
		public override string Name
		{
			get { return null; }
			set { }
		}

        public string Target
        {
            get { return Resource.Target; }
            set
            {
                if (Resource.Target != value)
                {
                    Resource.Target = value;
                    DirtyNotifyOfPropertyChange(nameof(Target));
                }
            }
        }

        [DisplayName("Step Transition Activity Type")]
        public StepTransitionActivityType StepTransitionActivityType
        {
            get { return Resource.StepTransitionActivityType; }
            set
            {
                if (Resource.StepTransitionActivityType != value)
                {
                    Resource.StepTransitionActivityType = value;
                    DirtyNotifyOfPropertyChange(nameof(StepTransitionActivityType));
                }
            }
        }

        public string Source
        {
            get { return Resource.Source; }
            set
            {
                if (Resource.Source != value)
                {
                    Resource.Source = value;
                    DirtyNotifyOfPropertyChange(nameof(Source));
                }
            }
        }

        [DisplayName("Exit Current Step")]
        public bool ExitCurrentStep
        {
            get { return Resource.ExitCurrentStep; }
            set
            {
                if (Resource.ExitCurrentStep != value)
                {
                    Resource.ExitCurrentStep = value;
                    DirtyNotifyOfPropertyChange(nameof(ExitCurrentStep));
                }
            }
        }

        [DisplayName("Override Participant Mode")]
        public bool? OverrideParticipantMode
        {
            get { return BooleanTypeHelper.ToNullableBoolean(Resource.OverrideParticipantMode); }
            set
            {
                // The incoming bool? is converted to the resource's type before comparing, so
                // equality is judged after conversion. Two inputs that convert to the same stored
                // value count as no change and raise no notification.
                if (Resource.OverrideParticipantMode != BooleanTypeHelper.ToBooleanType(value))
                {
                    Resource.OverrideParticipantMode = BooleanTypeHelper.ToBooleanType(value);
                    DirtyNotifyOfPropertyChange(nameof(OverrideParticipantMode));
                }
            }
        }

        public CollectionViewModel<ConditionalViewModel> When { get; private set; }

        public StepTransitionSettingsViewModel(StepTransitionActivitySettings settings) : base(settings)
        {
            When = new ResourceCollectionViewModel<ConditionalViewModel, Conditional>("Conditional.png", Resource.When,
                    c => new ConditionalViewModel(c))
                { DisplayName = "When", IsSortedCollection = false };
            // Wires the tree menu entry to AddWhen; the condition lists in the other settings view
            // models get no such entry.
            When.TreeMenuItems.Add(new TreeItemMenuViewModel { Label = "Add When...", ExecuteAction = AddWhen });
        }

		public override void AddPropertyEditors(InspectableObjectBuilder builder)
		{
			// The enum property uses the generic WithEditor form, which names the owner, the
			// property type and EnumEditorViewModel explicitly. The nullable
			// OverrideParticipantMode uses the default check box variant instead of the plain one
			// used for ExitCurrentStep.
			builder
				.WithCollapsibleGroup("Settings", g => g
					.WithTextBoxEditor(this, p => p.Source)
					.WithTextBoxEditor(this, p => p.Target)
					.WithEditor<StepTransitionSettingsViewModel, StepTransitionActivityType, alnevan.resourcebuilder.kBuilder.Inspectors.EnumEditorViewModel<StepTransitionActivityType>>(this, p => p.StepTransitionActivityType)
					.WithCheckBoxEditor(this, p => p.ExitCurrentStep)
					.WithDefaultCheckBoxEditor(this, p => p.OverrideParticipantMode));
		}

		protected override void OnInitializeViewModel()
        {
            ParentViewModel.Children.Add(When);
            base.OnInitializeViewModel();
        }
        protected override void OnUninitializeViewModel()
        {
            base.OnUninitializeViewModel();
        }

        private void AddWhen()
        {
            // ShowInput takes a title, a prompt, an error text and a validator, and the validator
            // passes each candidate name to the application service's IsValidName.
            var name = Shell.ShowInput("New When", "Enter a name for the when:", "The name of the when is invalid.",
                n => Shell.ApplicationService.IsValidName(n));
            // A null or empty result adds nothing. Otherwise a new Conditional carrying only the
            // name is wrapped and appended to the When node's children. For example, entering a
            // valid name yields one new child with that Name and every other field at its default.
            if (!String.IsNullOrEmpty(name))
            {
                When.Children.Add(new ConditionalViewModel(new Conditional { Name = name }));
            }
        }


    }
}
