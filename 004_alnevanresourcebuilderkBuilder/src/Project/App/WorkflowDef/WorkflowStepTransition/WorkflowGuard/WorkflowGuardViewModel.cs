/*
 * Wraps a workflow guard resource for the project tree and the property inspector. The constructor
 * makes sure the guard has an error message object. It exposes the guard's conditions as an
 * unsorted child collection with an add command. It also adds a Remove menu item that hands both
 * the check and the removal to the parent view model. ErrorCaption and ErrorDetail are hidden from
 * default browsing and are edited in a collapsible Error group through label editors. Each setter
 * calls DirtyNotifyOfPropertyChange only when the value actually changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Gemini.Modules.Inspector;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Project.App.Shared.Conditional;
using Newtonsoft.Json;

namespace alnevan.resourcebuilder.kBuilder.Project.App.WorkflowDef.WorkflowStepTransition.WorkflowGuard
{
	public class WorkflowGuardViewModel : ResourceViewModel<galnelio.workflow.WorkflowGuard>, ICloneableViewModel
	{
		public override Uri IconSource
		{
			get { return Helpers.ImageSourceHelper.GetResource("WorkflowGuard.png"); }
		}

		public override bool CanOpen
		{
			get { return false; }
		}

		public override string Name
		{
			get { return Resource.Name; }
			set
			{
				if (Resource.Name != value)
				{
					// The shared application service checks the name only when it differs from the
					// current one; an invalid name throws before Resource.Name and DisplayName are
					// touched.
					if (!Shell.ApplicationService.IsValidName(value))
						throw new Exception("Invalid Name");

					Resource.Name = value;
					DisplayName = value;
					DirtyNotifyOfPropertyChange("Name");
				}
			}
		}

		[DisplayName("Caption"), Browsable(false)]
		public string ErrorCaption
		{
			get { return Resource.Error.Caption; }
			set
			{
				if (Resource.Error.Caption != value)
				{
					Resource.Error.Caption = value;
					DirtyNotifyOfPropertyChange("ErrorCaption");
				}
			}
		}

		[DisplayName("Detail"), Browsable(false)]
		public string ErrorDetail
		{
			get { return Resource.Error.Detail; }
			set
			{
				if (Resource.Error.Detail != value)
				{
					Resource.Error.Detail = value;
					DirtyNotifyOfPropertyChange("ErrorDetail");
				}
			}
		}

		//We want our conditions to be a collection as that's what the current object model is.
		public CollectionViewModel<ConditionalViewModel> Conditions { get; private set; }

		public WorkflowGuardViewModel(galnelio.workflow.WorkflowGuard workflowGuard)
			: base(workflowGuard)
		{
			// Creating an empty ErrorMessage here lets ErrorCaption and ErrorDetail read and write
			// Resource.Error without null checks.
			if (Resource.Error == null)
			{
				Resource.Error = new galnelio.message.ErrorMessage();
			}

			// The collection view model is built over Resource.Conditions with a factory that
			// wraps each Conditional, and sorting is turned off.
			Conditions = new ResourceCollectionViewModel<ConditionalViewModel, galnelio.condition.Conditional>("Conditional.png", Resource.Conditions, (condition) => new ConditionalViewModel(condition)) { DisplayName = "Conditionals", IsSortedCollection = false };
			Conditions.TreeMenuItems.Add(new TreeItemMenuViewModel() { Label = "Add Conditional...", ExecuteAction = AddCondition });
			Children.Add(Conditions);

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
			base.OnInitializeViewModel();
		}

		protected override void OnUninitializeViewModel()
		{
			base.OnUninitializeViewModel();
		}

		protected override InspectableObjectBuilder CreateInspectableObjectBuilder()
		{
			// Both label editors take their choices from App.LabelList; their add action creates a
			// label through App.AddLabel and assigns it to the matching error property.
			return base.CreateInspectableObjectBuilder()
				.WithCollapsibleGroup("Error", g => g
					.WithEditor(this, (e) => e.ErrorCaption, new Inspectors.LabelEditorViewModel<IEnumerable<string>>(App, App, () => App.LabelList, () => App.AddLabel((l) => ErrorCaption = l), new Converters.CultureLabelConverter()))
					.WithEditor(this, (e) => e.ErrorDetail, new Inspectors.LabelEditorViewModel<IEnumerable<string>>(App, App, () => App.LabelList, () => App.AddLabel((l) => ErrorDetail = l), new Converters.CultureLabelConverter()))
				);
		}

		private void AddCondition()
		{
			string name = Shell.ShowInput("New Condition", "Enter a name for the condition:", "The name of the condition is invalid.", (n) => { return Shell.ApplicationService.IsValidName(n); });
			// Nothing is added when the prompt returns null or an empty string.
			if (!string.IsNullOrEmpty(name))
			{
				Conditions.Children.Add(new ConditionalViewModel(new galnelio.condition.Conditional() { Name = name }));
			}
		}
		#region ICloneableViewModel
		ViewModel ICloneableViewModel.Clone(ViewModel parent)
		{
			// The copy wraps a new WorkflowGuard built from the current resource; the parent
			// argument is not used.
			return new WorkflowGuardViewModel(new galnelio.workflow.WorkflowGuard(Resource));
		}

		#endregion
	}
}
