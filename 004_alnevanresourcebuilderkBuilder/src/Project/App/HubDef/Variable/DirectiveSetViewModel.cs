/*
 * Presents a DirectiveSet resource as a tree node whose one child is a collection node holding a
 * view model for each directive in the resource. The node's name reads and writes the resource's
 * name. The collection's menu adds a directive of any registered type. The node's own menu removes
 * it from its parent, and cloning wraps a copy of the resource's properties in a new set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio.hub.definition.directive;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.resourcebuilder.kBuilder.Project.App.HubDef.Directive;
using alnevan.resourcebuilder.kBuilder.Shell;

namespace alnevan.resourcebuilder.kBuilder.Project.App.HubDef.Variable
{
	public class DirectiveSetViewModel : ResourceViewModel<DirectiveSet>
    , ICloneableViewModel
    {
		#region Public Properties
		public override string Name
		{
			get { return Resource.Name(); }
			set
			{
				// An unchanged name returns early, so it is neither validated nor marked dirty; a
				// name that IsValidName rejects throws before the resource or DisplayName changes.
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
			get { return ImageSourceHelper.GetResource("DirectiveSet.png"); }
		}

		public override bool CanOpen
		{
			get { return false; }
		}

		public CollectionViewModel<IResourceViewModel<alnevan.galnelio.hub.definition.directive.Directive>> Directives { get; protected set; }
		#endregion

		#region Constructors
		public DirectiveSetViewModel(DirectiveSet directiveSet)
		: base(directiveSet)
        {
			// Each directive already in the resource is wrapped by
			// DirectiveViewModel.OnNewDirective, and IsSortedCollection is set to false for this
			// collection.
			Directives = new ResourceCollectionViewModel<IResourceViewModel<alnevan.galnelio.hub.definition.directive.Directive>, alnevan.galnelio.hub.definition.directive.Directive>("Directive.png", Resource.Directives(),
						(alnevanObj) => DirectiveViewModel.OnNewDirective(alnevanObj))
			{
				DisplayName = "Directives",
				IsSortedCollection = false
			};

			Directives.TreeMenuItems.Add(new TreeItemMenuViewModel
			{
				Label = "Add Directive...",
				ExecuteAction = AddDirective
			});

			Children.Add(Directives);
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
		private void AddDirective()
		{
			// Lists every registered directive view-model type, ordered by DisplayName; if the
			// prompt is not accepted, nothing is created or added.
			var viewModel = new alnevan.resourcebuilder.kBuilder.Shell.PromptSelectionViewModel<alnevan.resourcebuilder.kBuilder.Core.IViewModelInfo>(
				ResourceRegistry<alnevan.resourcebuilder.kBuilder.Core.IResourceViewModel<alnevan.galnelio.hub.definition.directive.Directive>, alnevan.galnelio.hub.definition.directive.Directive>.GetTypes().OrderBy(vmi => vmi.DisplayName))
			{
				DisplayMemberPath = "DisplayName"
			};

			alnevan.resourcebuilder.kBuilder.Core.ViewModel.Shell.ShowInput("New Directive",
				"Select a new directive:", "The directive type is required.", null, viewModel);

			if (viewModel.Accepted)
			{
				var viewModelObj = viewModel.SelectedItem.Create();
				Directives.Children.Add(viewModelObj);
			}
		}
		#endregion

		#region ICloneableViewModel Implementation
		ViewModel ICloneableViewModel.Clone(ViewModel parent)
		{
			// Only the resource's Properties go into the copy; the new view model rebuilds its
			// Directives node from the new set in its constructor.
			return new DirectiveSetViewModel(new alnevan.galnelio.hub.definition.directive.DirectiveSet(Resource.Properties.Clone()));
		}
		#endregion
	}
}
