/*
 * Edits an update-task activity. StepName, TargetStep and EntityTransformName pass through to the
 * UpdateTaskActivitySettings resource and appear as three text boxes in a collapsible Settings
 * group. Unlike the other settings view models here, it builds no child collections, so its
 * constructor and initialization only defer to the base. Name is hidden and always null.
 */
using alnevan.resourcebuilder.kBuilder.Core;
using System.ComponentModel;
using Gemini.Framework;
using Gemini.Modules.Inspector;
using alnevan.galnelio.condition;
using alnevan.galnelio.workflow.activity;
using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.resourcebuilder.kBuilder.Inspectors;
using alnevan.resourcebuilder.kBuilder.Project.App.Shared.Conditional;

namespace alnevan.resourcebuilder.kBuilder.Project.App.WorkflowDef.WorkflowActivity.Settings
{
    public class UpdateTaskSettingsViewModel : SettingsViewModel<UpdateTaskActivitySettings>
    {
		[Browsable(false)]
		public override string Name
		{
			get { return null; }
			set { }
		}

		[DisplayName("Step Name")]
		public string StepName
		{
			get { return Resource.StepName; }
			set
			{
				// The notification follows a real change only, so setting the step name to its
				// current value leaves the resource and its listeners untouched.
				if (Resource.StepName != value)
				{
					Resource.StepName = value;
					DirtyNotifyOfPropertyChange(nameof(StepName));
				}
			}
		}

		[DisplayName("Target Step")]
		public string TargetStep
		{
			get { return Resource.TargetStep; }
			set
			{
				if (Resource.TargetStep != value)
				{
					Resource.TargetStep = value;
					DirtyNotifyOfPropertyChange(nameof(TargetStep));
				}
			}
		}

		[DisplayName("Entity Transform Name")]
		public string EntityTransformName
		{
			get { return Resource.EntityTransformName; }
			set
			{
				if (Resource.EntityTransformName != value)
				{
					Resource.EntityTransformName = value;
					DirtyNotifyOfPropertyChange(nameof(EntityTransformName));
				}
			}
		}

		public UpdateTaskSettingsViewModel(UpdateTaskActivitySettings settings) : base(settings)
		{
		}

		public override void AddPropertyEditors(InspectableObjectBuilder builder)
		{
			builder
				.WithCollapsibleGroup("Settings", g => g
					.WithTextBoxEditor(this, p => p.StepName)
					.WithTextBoxEditor(this, p => p.TargetStep)
					.WithTextBoxEditor(this, p => p.EntityTransformName));
		}

		/// <summary>
		/// Adds nothing to the parent, so this activity gets no child nodes beyond whatever the
		/// base provides.
		/// </summary>
		protected override void OnInitializeViewModel()
        {
            base.OnInitializeViewModel();
        }


    }
}
