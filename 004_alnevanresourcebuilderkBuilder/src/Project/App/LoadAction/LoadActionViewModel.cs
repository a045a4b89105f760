/*
 * Tree view model for a load action resource, which pairs one Action with an ordered list of Where
 * conditionals. The Action property keeps the child tree node, Resource.Action and the enabled
 * state of the "Add Action..." menu item in step. Removing the action node from Children clears
 * the property through OnChildrenChanged. The constructor makes sure the resource has an Action
 * before wrapping it, and adds the Where collection node after it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections.Specialized;
using Gemini.Modules.Inspector;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.resourcebuilder.kBuilder.Project.App.Action;
using alnevan.resourcebuilder.kBuilder.Project.App.Shared.Conditional;
using System.Linq;
using alnevan.resourcebuilder.kBuilder.Project.App.Label;

namespace alnevan.resourcebuilder.kBuilder.Project.App.LoadAction
{
	public class LoadActionViewModel : ResourceViewModel<alnevan.galnelio.ui.LoadAction>, ICloneableViewModel
	{
		/// <summary>
		/// Backing field for Action; whenever it is non-null, the same node is also in Children.
		/// </summary>
		ActionViewModel _action;
		public override string Name
		{

			get { return Resource.Name; }
			set
			{
				if (Resource.Name != value)
				{
					// Names are checked only when they change; an invalid name throws before
					// Resource or DisplayName is touched.
					if (!Shell.ApplicationService.IsValidName(value))
					{
						throw new Exception("Invalid Name");
					}
					Resource.Name = value;
					DisplayName = value;
					DirtyNotifyOfPropertyChange(() => Name);
				}
			}
		}

		public override Uri IconSource
		{
			get { return ImageSourceHelper.GetResource("LoadAction.png"); }
		}

		public override bool CanOpen
		{
			get { return false; }
		}

		public ActionViewModel Action
		{
			get { return _action; }

			set
			{
				if (_action != value)
				{
					// Removing the old node raises OnChildrenChanged, which sets Action to null in
					// a nested call while _action still holds the old node. The outer call then
					// continues and assigns the new value.
					if (_action != null)
						Children.Remove(_action);

					if (value != null)
					{
						Children.Add(value);
						Sort();
						// The new action is selected in the tree except while the app is opening,
						// so loading a project does not move the selection.
						if (!Shell.ApplicationService.IsAppOpening)
							value.TreeIsSelected = true;
					}

					_action = value;
					Resource.Action = value?.Resource;
					DirtyNotifyOfPropertyChange(() => Action);

					// First requires the "Action" menu item to exist, so the constructor adds it
					// before assigning Action. The ?. skips the null entry added to the menu list.
					TreeMenuItems.First(m => m?.Name == "Action").RequeryCanExecute();
				}
			}
		}

		public CollectionViewModel<ConditionalViewModel> Where { get; private set; }

		public LoadActionViewModel(alnevan.galnelio.ui.LoadAction loadAction) : base(loadAction)
		{
			TreeMenuItems.Add(new TreeItemMenuViewModel()
			{
				Name = "Action",
				Label = "Add Action...",
				CanExecuteAction = () => Action == null,
				ExecuteAction = () => AddAction()
			});

			TreeMenuItems.Add(null);
			TreeMenuItems.Add(new TreeItemMenuViewModel()
			{
				Name = "Remove",
				Label = "Remove",
				CanExecuteAction = () => 
				{
					return ParentViewModel.CanRemoveChild(this);
				},
				ExecuteAction = () =>
				{
					ParentViewModel.Children.Remove(this);
				}
			});

			// A missing action is replaced with an empty one, so every load action starts with an
			// action node and "Add Action..." stays disabled until that node is removed.
			if (loadAction.Action == null)
				loadAction.Action = new alnevan.galnelio.ui.action.Action();

			Action = new ActionViewModel(loadAction.Action);

            // The Where collection wraps the resource's Where list and creates a
            // ConditionalViewModel for each conditional. Sorting is off, so conditions keep their
            // list order.
            Where = new ResourceCollectionViewModel<ConditionalViewModel, alnevan.galnelio.condition.Conditional>("Conditional.png", loadAction.Where, (c) => { return new ConditionalViewModel(c); }) 
            {
                DisplayName = "Where",
                IsSortedCollection = false
            };
            Where.TreeMenuItems.Add(new TreeItemMenuViewModel()
            {
                Label = "Add Where...",
                ExecuteAction = () => AddWhere()
            });

            Children.Add(Where);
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
            return base.CreateInspectableObjectBuilder();
        }

        protected override void OnChildrenChanged(NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Remove)
            {
                foreach (var removedItem in e.OldItems)
                {
                    // When the action node is removed from the tree, for example through its own
                    // Remove item, the property and Resource.Action are cleared.
                    if (removedItem == Action)
                        Action = null;
                }
            }
            base.OnChildrenChanged(e);
        }
        private void AddAction()
        {
            // ShowInput checks the name with IsValidName. A null or empty result, as on cancel,
            // leaves Action unchanged.
            string name = Shell.ShowInput("New Action", "Enter a name for the action:", "The name of the action is invalid.", (n) => { return Shell.ApplicationService.IsValidName(n); }, null);
            if (!string.IsNullOrEmpty(name))
                Action = new ActionViewModel(new alnevan.galnelio.ui.action.Action() { Name = name });
        }

        private void AddWhere()
        {
            // The new conditional is added under the Where node with the name the user entered.
            string name = Shell.ShowInput("New Where", "Enter a name for the where:", "The name of the where is invalid.", (n) => { return Shell.ApplicationService.IsValidName(n); }, null);
            if (!string.IsNullOrEmpty(name))
                Where.Children.Add(new ConditionalViewModel(new alnevan.galnelio.condition.Conditional() { Name = name }));
        }

        ViewModel ICloneableViewModel.Clone(ViewModel parent)
		{
			// The clone wraps a copy of Resource; its constructor builds the Action and Where
			// nodes from that copy.
			return new LoadActionViewModel(new alnevan.galnelio.ui.LoadAction(Resource));
		}
	}
}
