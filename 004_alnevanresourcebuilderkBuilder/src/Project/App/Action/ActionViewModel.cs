/*
 * Presents one action resource as an editable tree node: property getters read the wrapped
 * resource, and each setter writes to it only when the value differs, then marks the node dirty
 * and raises a change notification. The constructor builds two child collections that mirror the
 * action's parameter and event lists, each with its own add menu, and wraps any existing
 * confirmation message. The Confirmation setter and OnChildrenChanged keep the confirmation child,
 * the resource's confirmation and the enabled state of the "Add Confirmation..." menu in step.
 * Cloning wraps a new Action constructed from the current resource.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Linq;
using System.Linq.Expressions;
using Gemini.Modules.Inspector.Inspectors;
using alnevan.galnelio.appresource;
using alnevan.galnelio.message;
using alnevan.galnelio.parameter;
using alnevan.galnelio.ui;
using alnevan.galnelio.ui.action;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.resourcebuilder.kBuilder.Inspectors;
using alnevan.resourcebuilder.kBuilder.Project.App.Event;
using alnevan.resourcebuilder.kBuilder.Project.App.Shared;
using alnevan.resourcebuilder.kBuilder.Project.App.Shared.Parameter;

namespace alnevan.resourcebuilder.kBuilder.Project.App.Action
{
	[LocalizedDisplayName(typeof(ActionViewModel))]
	public class ActionViewModel : InheritedViewModel<alnevan.galnelio.ui.action.Action>, ICloneableViewModel
	{
		/// <summary>
		/// Backing field for Confirmation. It is null when the action has no confirmation, and the
		/// setter mirrors its resource into Resource.Confirmation.
		/// </summary>
		private ConfirmationMessageViewModel _confirmation;

		[LocalizedDisplayName(typeof(ActionViewModel), "Name")]
		[LocalizedDescription(typeof(ActionViewModel), "Name")]
		public override string Name
		{
			get
			{
				return base.Resource.Name;
			}
			set
			{
				string text = base.Resource.Name;
				// Validation runs only on a real change. An invalid name throws before anything is
				// written, so the resource and the display name keep their old value.
				if (text != value)
				{
					if (!Core.ViewModel.Shell.ApplicationService.IsValidName(value))
					{
						throw new Exception("Invalid Name");
					}
					base.Resource.Name = value;
					DisplayName = value;

					DirtyNotifyOfPropertyChange("Name");
				}
			}
		}

		[LocalizedDisplayName(typeof(ActionViewModel), "Ref")]
		[LocalizedDescription(typeof(ActionViewModel), "Ref")]
		public string Ref
		{
			get
			{
				return base.Resource.Ref;
			}
			set
			{
				if (base.Resource.Ref != value)
				{
					base.Resource.Ref = value;
					// The tree label falls back to Ref only while Name is empty. For example, with
					// Name "" and Ref "open", the node shows "open"; once a name is set, Ref
					// changes no longer touch DisplayName.
					if (string.IsNullOrEmpty(Name))
					{
						DisplayName = value;
					}
					DirtyNotifyOfPropertyChange("Ref");
				}
			}
		}

		public override Uri IconSource
		{
			get
			{
				return ImageSourceHelper.GetResource("Action.png");
			}
		}

		public override bool CanOpen => false;

		public Operation Operation
		{
			get
			{
				return base.Resource.Operation;
			}
			set
			{
				if (base.Resource.Operation != value)
				{
					base.Resource.Operation = value;
					DirtyNotifyOfPropertyChange("Operation");
				}
			}
		}

		public alnevan.galnelio.ui.action.TargetType Scope
		{
			get
			{
				return base.Resource.Scope;
			}
			set
			{
				if (base.Resource.Scope != value)
				{
					base.Resource.Scope = value;
					DirtyNotifyOfPropertyChange("Scope");
				}
			}
		}

		public string ScopeTarget
		{
			get
			{
				return base.Resource.ScopeTarget;
			}
			set
			{
				if (base.Resource.ScopeTarget != value)
				{
					base.Resource.ScopeTarget = value;
					DirtyNotifyOfPropertyChange("ScopeTarget");
				}
			}
		}

		public string Target
		{
			get
			{
				return base.Resource.Target;
			}
			set
			{
				if (base.Resource.Target != value)
				{
					base.Resource.Target = value;
					DirtyNotifyOfPropertyChange("Target");
				}
			}
		}

		public alnevan.galnelio.ui.action.TargetType TargetType
		{
			get
			{
				return base.Resource.TargetType;
			}
			set
			{
				if (base.Resource.TargetType != value)
				{
					base.Resource.TargetType = value;
					DirtyNotifyOfPropertyChange("TargetType");
				}
			}
		}

		public ConfirmationMessageViewModel Confirmation
		{
			get
			{
				return _confirmation;
			}
			set
			{
				if (_confirmation != value)
				{
					// The old confirmation leaves Children before the new one is added, so the
					// node holds at most one confirmation child.
					if (_confirmation != null)
					{
						base.Children.Remove(_confirmation);
					}
					if (value != null)
					{
						base.Children.Add(value);
						Sort();
						// A confirmation restored while the application is opening is not
						// auto-selected. Only one added by the user gets tree focus.
						if (!Core.ViewModel.Shell.ApplicationService.IsAppOpening)
						{
							value.TreeIsSelected = true;
						}
					}
					_confirmation = value;
					// The resource follows the view model, so assigning null also clears the
					// confirmation on the underlying action.
					base.Resource.Confirmation = value?.Resource;
					DirtyNotifyOfPropertyChange("Confirmation");
					// Refreshes the "Add Confirmation..." item, whose CanExecute depends on
					// Confirmation being null. First throws if no menu item is named
					// "Confirmation", which is why the constructor adds that item before it can
					// assign Confirmation.
					TreeMenuItems.First((TreeItemMenuViewModel m) => m?.Name == "Confirmation").RequeryCanExecute();
				}
			}
		}

		public CollectionViewModel<ParameterViewModel> Parameters { get; private set; }

		public CollectionViewModel<EventViewModel> Events { get; private set; }

		public ActionViewModel(alnevan.galnelio.ui.action.Action action)
			: base(action)
		{
			// This item must exist before the Confirmation assignment at the end of the
			// constructor, because the setter looks it up by name.
			TreeMenuItems.Add(new TreeItemMenuViewModel
			{
				Name = "Confirmation",
				Label = "Add Confirmation...",
				CanExecuteAction = () => Confirmation == null,
				ExecuteAction = AddConfirmation
			});
			// Each Parameter in the action's list is wrapped by the factory lambda in a
			// ParameterViewModel. The Events collection below follows the same pattern.
			Parameters = new ResourceCollectionViewModel<ParameterViewModel, Parameter>("Parameter.png", action.Parameters, (Parameter p) => new ParameterViewModel(p))
			{
				DisplayName = "Parameters"
			};
			Parameters.TreeMenuItems.Add(new TreeItemMenuViewModel
			{
				Label = "Add Parameter...",
				ExecuteAction = AddParameter
			});
			base.Children.Add(Parameters);
			Events = new ResourceCollectionViewModel<EventViewModel, alnevan.galnelio.ui.Event>("Event.png", action.Events, (alnevan.galnelio.ui.Event e) => new EventViewModel(e))
			{
				DisplayName = "Events"
			};
			Events.TreeMenuItems.Add(new TreeItemMenuViewModel
			{
				Label = "Add Event...",
				ExecuteAction = AddEvent
			});
			base.Children.Add(Events);
			// Assigning through the property rather than the field puts the wrapped confirmation
			// into Children and updates the menu state.
			if (action.Confirmation != null)
			{
				ConfirmationMessageViewModel confirmationMessageViewModel = new ConfirmationMessageViewModel(action.Confirmation);
				confirmationMessageViewModel.DisplayName = "Confirmation";
				Confirmation = confirmationMessageViewModel;
			}
		}

		protected override void OnInitializeViewModel()
		{
			// The lambdas read ParentViewModel each time the menu is queried or run, not when the
			// item is created.
			TreeMenuItems.Add(new TreeItemMenuViewModel
			{
				Name = "Remove",
				Label = "Remove",
				CanExecuteAction = () => ParentViewModel.CanRemoveChild(this),
				ExecuteAction = () => ParentViewModel.Children.Remove(this)
			});
			base.OnInitializeViewModel();
		}

		protected override void OnUninitializeViewModel()
		{
			base.OnUninitializeViewModel();
		}

		protected override void Extend()
		{
			base.Extend();
		}

		protected override Gemini.Modules.Inspector.InspectableObjectBuilder CreateInspectableObjectBuilder()
		{
			return base.CreateInspectableObjectBuilder();
		}

		protected override void OnChildrenChanged(NotifyCollectionChangedEventArgs e)
		{
			// If the confirmation child is removed from the tree by any route, clearing the
			// property also clears the resource's confirmation and re-enables the add menu.
			if (e.Action == NotifyCollectionChangedAction.Remove)
			{
				foreach (object oldItem in e.OldItems)
				{
					if (oldItem == Confirmation)
					{
						Confirmation = null;
					}
				}
			}
			base.OnChildrenChanged(e);
		}

		private void AddParameter()
		{
			// The prompt validates names with the same rule the Name setter uses. A null or empty
			// result adds nothing.
			string text = Core.ViewModel.Shell.ShowInput("New Parameter", "Enter a name for the parameter:", "The name of the parameter is invalid.", (string n) => Core.ViewModel.Shell.ApplicationService.IsValidName(n));
			if (!string.IsNullOrEmpty(text))
			{
				Parameters.Children.Add(new ParameterViewModel(new Parameter
				{
					Name = text
				}));
			}
		}

		private void AddEvent()
		{
			string text = Core.ViewModel.Shell.ShowInput("New Event", "Enter a name for the event:", "The name of the event is invalid.", (string n) => Core.ViewModel.Shell.ApplicationService.IsValidName(n));
			if (!string.IsNullOrEmpty(text))
			{
				Events.Children.Add(new EventViewModel(new alnevan.galnelio.ui.Event
				{
					Name = text
				}));
			}
		}

		private void AddConfirmation()
		{
			// The menu allows this only while Confirmation is null. Going through the setter
			// attaches the new, empty confirmation to both the tree and the resource.
			Confirmation = new ConfirmationMessageViewModel(new ConfirmationMessage());
		}

		ViewModel ICloneableViewModel.Clone(ViewModel parent)
		{
			// The new view model's constructor rebuilds the parameter, event and confirmation
			// children from the new Action.
			return new ActionViewModel(new alnevan.galnelio.ui.action.Action(base.Resource));
		}
	}
}
