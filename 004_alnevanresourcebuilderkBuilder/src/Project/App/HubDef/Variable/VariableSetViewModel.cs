/*
 * Presents a VariableSet resource as a tree node holding a collection node with a variable view
 * model for each variable in the resource, each created through ResourceRegistry. The collection's
 * menu adds a variable after a prompt for its name. The node's own menu removes it from its
 * parent, and cloning builds a new set from a copy of the resource's properties.
 */
using System;
using alnevan.galnelio.hub.definition.variable;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.resourcebuilder.kBuilder.Shell;

namespace alnevan.resourcebuilder.kBuilder.Project.App.HubDef.Variable
{
	public class VariableSetViewModel : ResourceViewModel<VariableSet>
    , ICloneableViewModel
    {
		#region Public Properties
		public override string Name
		{
			get { return Resource.Name(); }
			set
			{
				// An unchanged name is a no-op; a name that IsValidName rejects throws and leaves
				// Resource and DisplayName untouched.
				if (Resource.Name() != value)
				{
					if (!alnevan.resourcebuilder.kBuilder.Core.ViewModel.Shell.ApplicationService.IsValidName(value))
						throw new Exception("Invalid Name");

					Resource.Name(value);
					DisplayName = value;

					DirtyNotifyOfPropertyChange();
				}
			}
		}

		public override Uri IconSource
		{
			get { return ImageSourceHelper.GetResource("VariableSet.png"); }
		}

		public override bool CanOpen
		{
			get { return false; }
		}

		public CollectionViewModel<IResourceViewModel<alnevan.galnelio.hub.definition.variable.Variable>> Variables { get; protected set; }
		#endregion

		#region Constructors
		public VariableSetViewModel(VariableSet variableSet)
		: base(variableSet)
		{
			// ResourceRegistry.Create picks the view model for each variable already in the
			// resource; IsSortedCollection is set to false for this collection.
			Variables = new ResourceCollectionViewModel<IResourceViewModel<alnevan.galnelio.hub.definition.variable.Variable>, alnevan.galnelio.hub.definition.variable.Variable>("Variable.png", Resource.Variables(),
																								 (alnevanObj) => ResourceRegistry<IResourceViewModel<alnevan.galnelio.hub.definition.variable.Variable>, alnevan.galnelio.hub.definition.variable.Variable>.Create(alnevanObj))
			{
				DisplayName = "Variables",
				IsSortedCollection = false
			};

			Variables.TreeMenuItems.Add(new TreeItemMenuViewModel
			{
				Label = "Add Variable...",
				ExecuteAction = AddVariable
			});

			Children.Add(Variables);
		}
		#endregion

		#region Overridden Methods
		protected override void OnInitializeViewModel()
		{
			TreeMenuItems.Add(new TreeItemMenuViewModel
			{
				Name = "Remove",
				Label = "Remove",
				CanExecuteAction = () => ParentViewModel.CanRemoveChild(this),
				ExecuteAction = () =>
				{
					ParentViewModel.Children.Remove(this);
				}
			});

			base.OnInitializeViewModel();
		}

		protected override void OnUninitializeViewModel()
		{
			base.OnUninitializeViewModel();
		}
		#endregion

		#region Private Methods
		private void AddVariable()
		{
			// ShowPrompt asks for a name that IsValidName must accept; on acceptance,
			// SelectedItem.Create() builds the view model that goes into Variables.
			var viewModel = ResourceRegistry<IResourceViewModel<alnevan.galnelio.hub.definition.variable.Variable>, alnevan.galnelio.hub.definition.variable.Variable>.ShowPrompt("New Variable",
				"Enter a name for the variable:", "The name of the variable is invalid.",
				(n) => alnevan.resourcebuilder.kBuilder.Core.ViewModel.Shell.ApplicationService.IsValidName(n));

			if (viewModel.Accepted)
			{
				var viewModelObj = viewModel.SelectedItem.Create();
				Variables.Children.Add(viewModelObj);
			}
		}
		#endregion

		#region ICloneableViewModel Implementation
		ViewModel ICloneableViewModel.Clone(ViewModel parent)
		{
			// Only the resource's Properties go into the copy; the new view model rebuilds its
			// Variables node from the new set in its constructor.
			return new VariableSetViewModel(new alnevan.galnelio.hub.definition.variable.VariableSet(Resource.Properties.Clone()));
		}
		#endregion
	}
}
