/*
 * Represents an entity action list in the tree, writes Name and Ref through to the wrapped
 * EntityActionList resource, and exposes its EntityActions as a child collection of
 * EntityActionViewModel items. An Add Entity Action command on that collection prompts for a name,
 * and the list's own menu offers Remove. EntityActionViewModel depends on this layout: its Move Up
 * and Move Down can act only when this view model sits above its collection.
 */
using System;
using alnevan.galnelio.ui;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.resourcebuilder.kBuilder.Project.App.Shared.EntityAction;

namespace alnevan.resourcebuilder.kBuilder.Project.App.Shared.EntityActionList
{
    public class EntityActionListViewModel : ResourceViewModel<alnevan.galnelio.ui.EntityActionList>, ICloneableViewModel
    {
        public override Uri IconSource => ImageSourceHelper.GetResource("EntityActionList.png");
        public override bool CanOpen => false;

        public override string Name
        {
            get => Resource.Name;
            set
            {
                // The validity check runs only for a changed value and throws before anything is
                // written, so a rejected name leaves Resource.Name and DisplayName as they were.
                if (Resource.Name != value)
                {
                    if (!ViewModel.Shell.ApplicationService.IsValidName(value))
                    {
                        throw new Exception("Invalid Name");
                    }

                    Resource.Name = value;
                    DisplayName = value;
                    DirtyNotifyOfPropertyChange("Name");
                }
            }
        }

        public string Ref
        {
            get => Resource.Ref;
            set
            {
                if (Resource.Ref != value)
                {
                    Resource.Ref = value;
                    DirtyNotifyOfPropertyChange("Ref");
                }
            }
        }

        public CollectionViewModel<EntityActionViewModel> EntityActions { get; private set; }

        public EntityActionListViewModel(alnevan.galnelio.ui.EntityActionList entityActionList) : base(entityActionList)
        {
            // Items are wrapped from Resource.EntityActions, the same list whose indexes
            // EntityActionViewModel reads to decide whether Move Up or Move Down is available.
            EntityActions = new ResourceCollectionViewModel<EntityActionViewModel, alnevan.galnelio.ui.EntityAction>(
                "EntityAction.png",
                Resource.EntityActions, e => new EntityActionViewModel(e))
            {
                DisplayName = "Entity Actions",
                IsSortedCollection = false,
            };
            
            EntityActions.TreeMenuItems.Add(new TreeItemMenuViewModel
                {Label = "Add Entity Action...", ExecuteAction = AddEntityAction});

            Children.Add(EntityActions);
        }

        protected override void OnInitializeViewModel()
        {
            TreeMenuItems.Add(new TreeItemMenuViewModel
            {
                Name = "Remove",
                Label = "Remove",
                CanExecuteAction = () => ParentViewModel.CanRemoveChild(this),
                ExecuteAction = () => ParentViewModel.Children.Remove(this)
            });
                
            base.OnInitializeViewModel();
        }
        
        private void AddEntityAction()
        {
            // A null or empty name from the prompt adds nothing. Otherwise a new action that holds
            // only that name is appended to the collection.
            var name = ViewModel.Shell.ShowInput("New Entity Action", "Enter a name for the entity action:", "The name of the entity action is invalid.", n => ViewModel.Shell.ApplicationService.IsValidName(n));
            if (!String.IsNullOrEmpty(name))
            {
                EntityActions.Children.Add(new EntityActionViewModel(new alnevan.galnelio.ui.EntityAction
                {
                    Name = name
                }));
            }
        }

        ViewModel ICloneableViewModel.Clone(ViewModel parent)
        {
            return new EntityActionListViewModel(new alnevan.galnelio.ui.EntityActionList(Resource));
        }
    }
}
