/*
 * Presents a workflow step transition in the tree and the inspector, with Source and Target chosen
 * from the step names of the enclosing workflow definition. The display name is rebuilt as "Source
 * -> Target" on initialization and whenever either end changes. Two child collections, activities
 * and guards, sit under the transition, each with its own add command. Activities are created from
 * an enum-based prompt and guards from a validated name prompt. A Remove menu item hands both the
 * check and the removal to the parent view model.
 */
using Gemini.Modules.Inspector;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Project.App.WorkflowDef.WorkflowActivity;
using alnevan.resourcebuilder.kBuilder.Project.App.WorkflowDef.WorkflowStep;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace alnevan.resourcebuilder.kBuilder.Project.App.WorkflowDef.WorkflowStepTransition
{
	public class WorkflowStepTransitionViewModel : InheritedViewModel<galnelio.workflow.WorkflowStepTransition>, ICloneableViewModel
	{
		public override Uri IconSource
		{
			get { var tmp = this.IsLocal; return Helpers.ImageSourceHelper.GetResource("WorkflowStepTransition.png"); }
		}

		public override bool CanOpen
		{
			get { return false; }
		}

		[Browsable(false)]
		public override string Name
		{
			// A transition has no name of its own: the getter always returns null and assignments
			// are discarded, and the Source/Target pair serves as its label instead.
			get { return null; }
			set { }
		}

		[Browsable(false)]
		public string Source
		{
			get { return Resource.Source; }
			set
			{
				if (Resource.Source != value)
				{
					Resource.Source = value;
					// Source has just been assigned, so the interpolation reads the new value; for
					// example, Source "Start" and Target "Review" give "Start -> Review".
					DisplayName = $"{Source} -> {Target}";
					DirtyNotifyOfPropertyChange("Source");
				}
			}
		}

		[Browsable(false)]
		public string Target
		{
			get { return Resource.Target; }
			set
			{
				if (Resource.Target != value)
				{
					Resource.Target = value;
					DisplayName = $"{Source} -> {Target}";
					DirtyNotifyOfPropertyChange("Target");
				}
			}
		}

		public IEnumerable<string> WorkflowStepListWithAny
		{
			// Puts the literal "Any" before the step names; only the Source editor uses this list,
			// so "Any" is offered as a source but never as a target.
			get { return new string[] { "Any" }.Concat(WorkflowStepList); }
		}

		public IEnumerable<string> WorkflowStepList
		{
			// Takes the WorkflowDefViewModel ancestor returned by GetAncestorViewModel with
			// int.MaxValue and projects its steps' display names; the Select is deferred, so the
			// names are read again each time the list is enumerated.
			get { return GetAncestorViewModel<WorkflowDefViewModel>(int.MaxValue).WorkflowSteps.Select((ws) => ws.DisplayName); }
		}

		//We want our workflow activities to be a collection as that's what the current object model is.
		public CollectionViewModel<WorkflowActivityViewModel> WorkflowActivities { get; private set; }

		public CollectionViewModel<Project.App.WorkflowDef.WorkflowStepTransition.WorkflowGuard.WorkflowGuardViewModel> WorkflowGuards { get; private set; }

		public WorkflowStepTransitionViewModel(galnelio.workflow.WorkflowStepTransition workflowStepTransition)
			: base(workflowStepTransition)
		{
			WorkflowActivities = new ResourceCollectionViewModel<WorkflowActivityViewModel, galnelio.workflow.activity.Activity>("WorkflowActivity.png", Resource.Activities, (activity) => new WorkflowActivityViewModel(activity)) { DisplayName = "Activities", IsSortedCollection = false };
			WorkflowActivities.TreeMenuItems.Add(new TreeItemMenuViewModel() { Label = "Add Activity...", ExecuteAction = AddWorkflowActivity });
			Children.Add(WorkflowActivities);

			// Unlike the activities collection, the guards collection does not set
			// IsSortedCollection, so it uses the collection view model's default for that
			// property.
			WorkflowGuards = new ResourceCollectionViewModel<Project.App.WorkflowDef.WorkflowStepTransition.WorkflowGuard.WorkflowGuardViewModel, galnelio.workflow.WorkflowGuard>("WorkflowGuard.png", Resource.Guards, (guard) => new Project.App.WorkflowDef.WorkflowStepTransition.WorkflowGuard.WorkflowGuardViewModel(guard)) { DisplayName = "Guards" };
			WorkflowGuards.TreeMenuItems.Add(new TreeItemMenuViewModel() { Label = "Add Guard...", ExecuteAction = AddWorkflowGuard });
			Children.Add(WorkflowGuards);

			TreeMenuItems.Add(new TreeItemMenuViewModel()
			{
				Name = "Remove",
				Label = "Remove",
				CanExecuteAction = () => { return ParentViewModel.CanRemoveChild(this); },
				ExecuteAction = () => { ParentViewModel.Children.Remove(this); }
			});
		}

		protected override void OnInitializeViewModel()
		{
			//Keep the display name in sync with the source/target.
			DisplayName = $"{Source} -> {Target}";
			base.OnInitializeViewModel();
		}

		protected override void OnUninitializeViewModel()
		{
			base.OnUninitializeViewModel();
		}

		protected override InspectableObjectBuilder CreateInspectableObjectBuilder()
		{
			// Both combo boxes include an empty entry, so Source or Target can be cleared.
			return base.CreateInspectableObjectBuilder()
				.WithCollapsibleGroup(GeneralCategory, g => g
					.WithEditor(this, (st) => st.Source, new Inspectors.ComboBoxEditorViewModel<string, IEnumerable<string>>(this, () => WorkflowStepListWithAny).IncludeEmpty())
					.WithEditor(this, (st) => st.Target, new Inspectors.ComboBoxEditorViewModel<string, IEnumerable<string>>(this, () => WorkflowStepList).IncludeEmpty())
				);
		}

		protected override void Extend()
		{
			base.Extend();
		}

		private void AddWorkflowActivity()
		{
			WorkflowActivityPromptViewModel activityPrompt = new WorkflowActivityPromptViewModel();
			Shell.ShowInput("New Activity", "Select a new activity type:", "The activity type is required.", null, activityPrompt);
			// Accepted is read from the prompt view model after ShowInput returns, and the new
			// Activity takes the enum value chosen there.
			if (activityPrompt.Accepted)
			{
				WorkflowActivities.Children.Add(new WorkflowActivityViewModel(new galnelio.workflow.activity.Activity() { ActivityType = activityPrompt.SelectedActivityType }));
			}
		}

		private void AddWorkflowGuard()
		{
			string name = Shell.ShowInput("New Guard", "Enter a name for the guard:", "The name of the guard is invalid.", (n) => { return Shell.ApplicationService.IsValidName(n); });
			if (!string.IsNullOrEmpty(name))
			{
				WorkflowGuards.Children.Add(new Project.App.WorkflowDef.WorkflowStepTransition.WorkflowGuard.WorkflowGuardViewModel(new galnelio.workflow.WorkflowGuard() { Name = name }));
			}
		}
		#region ICloneableViewModel
		ViewModel ICloneableViewModel.Clone(ViewModel parent)
		{
			// The copy is built from the current resource with false as the constructor's second
			// argument; the parent argument is not used.
			return new WorkflowStepTransitionViewModel(new galnelio.workflow.WorkflowStepTransition(Resource, false));
		}

		#endregion
	}
}
