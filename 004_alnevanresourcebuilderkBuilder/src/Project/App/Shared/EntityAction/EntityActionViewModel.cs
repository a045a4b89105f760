/*
 * Represents one entity action in the tree, writes its properties through to the wrapped
 * EntityAction resource, and holds at most one menu item as a child. The MenuItem setter keeps the
 * child list, the private field and Resource.MenuItem in step, and OnChildrenChanged clears
 * MenuItem when that child is removed from the tree. The label is the name plus a Mobile or
 * Desktop suffix, and falls back to Ref when there is no name. Move Up and Move Down reorder the
 * action only when its collection sits under an EntityActionListViewModel.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using alnevan.galnelio.appresource;
using alnevan.galnelio.ui;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.resourcebuilder.kBuilder.Inspectors;
using alnevan.resourcebuilder.kBuilder.Project.App.Shared.EntityActionList;
using alnevan.resourcebuilder.kBuilder.Project.App.Shared.MenuItem;
using ComponentModelDisplayNameAttribute = System.ComponentModel.DisplayNameAttribute;

namespace alnevan.resourcebuilder.kBuilder.Project.App.Shared.EntityAction
{
    public class EntityActionViewModel : ResourceViewModel<alnevan.galnelio.ui.EntityAction>, ICloneableViewModel
    {        
        public override Uri IconSource => ImageSourceHelper.GetResource("EntityAction.png");
        public override bool CanOpen => false;

        public override string Name
        {
            get => Resource.Name;
            set
            {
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

        /// <summary>
        /// Hidden from standard property browsing; it is edited through the flags enum editor added
        /// in CreateInspectableObjectBuilder.
        /// </summary>
        [Browsable(false)]
        [ComponentModelDisplayName("Entity Type")]
        public EntityActionEntityType EntityType
        {
            get => Resource.EntityType;
            set
            {
                if (Resource.EntityType != value)
                {
                    Resource.EntityType = value;
                    DirtyNotifyOfPropertyChange("EntityType");
                }
            }
        }

        [ComponentModelDisplayName("App Host Type")]
        public string AppHostType
        {
            get => Resource.AppHostType;
            set
            {
                if (Resource.AppHostType != value)
                {
                    Resource.AppHostType = value;
                    DirtyNotifyOfPropertyChange("AppHostType");
                }
            }
        }

        public override string DisplayName
        {
            get
            {
                // A nameless action that has a Ref shows the Ref as its label, without the host
                // suffix the setter adds. Otherwise the stored label is used.
                if (string.IsNullOrEmpty(Name) && !string.IsNullOrEmpty(Ref))
                {
                    return Ref;
                }

                return base.DisplayName;
            }
            set
            {
                // Only the exact string "Alnevan.Mobile" counts as mobile; any other value, null
                // included, gives "Desktop". The suffix is fixed when DisplayName is set, so
                // changing AppHostType later does not refresh it.
                var nameSpace = AppHostType == "Alnevan.Mobile" ? "Mobile" : "Desktop";
                base.DisplayName = $"{value} ({nameSpace})";
            }
        }

        private MenuItemViewModel _menuItem;
        public MenuItemViewModel MenuItem
        {
            get => _menuItem;
            set
            {
                // Because this is a reference comparison, assigning the same instance again does
                // nothing, while a different instance replaces the old child.
                if (!ReferenceEquals(_menuItem, value))
                {
                    if (_menuItem != null)
                    {
                        Children.Remove(_menuItem);
                    }

                    if (value != null)
                    {
                        Children.Add(value);
                        Sort();

                        // Selection of the new item in the tree is skipped while the application
                        // is opening, so menu items attached during that time leave the selection
                        // alone.
                        if (!Shell.ApplicationService.IsAppOpening)
                        {
                            value.TreeIsSelected = true;
                        }
                    }

                    _menuItem = value;
                    // Resource.MenuItem is kept equal to the child's resource, and a null value
                    // clears it, so the saved action and the tree agree.
                    Resource.MenuItem = value?.Resource;
                    DirtyNotifyOfPropertyChange("MenuItem");
                    // Rechecks the Add Menu Item command, found by its name, so it becomes
                    // unavailable once a menu item exists and available again once the menu item
                    // is cleared.
                    TreeMenuItems.FirstOrDefault(m => m?.Name == "MenuItem")?.RequeryCanExecute();
                }
            }
        }

        public EntityActionViewModel(alnevan.galnelio.ui.EntityAction entityAction) : base(entityAction)
        {
            // Assigning Name to DisplayName runs the setter above, which appends the host suffix.
            // The Add Menu Item entry is registered before an existing menu item is attached, so
            // the requery at the end of the MenuItem setter already finds it.
            DisplayName = Name;
            TreeMenuItems.Add(new TreeItemMenuViewModel
                {
                    Name = "MenuItem",
                    Label = "Add Menu Item...",
                    CanExecuteAction = () => MenuItem == null,
                    ExecuteAction = AddMenuItem
                });

            // An existing menu item on the resource is wrapped and attached through the MenuItem
            // setter, which also adds it as a child and sorts the children.
            if (Resource.MenuItem != null)
            {
                MenuItem = new MenuItemViewModel(entityAction.MenuItem);
            }
        }

        protected override void OnInitializeViewModel()
        {
            // The Move Up, Move Down and Remove entries are added only when this action sits under
            // a collection of entity actions. Otherwise none of the three is added.
            if (GetParentViewModel<CollectionViewModel<EntityActionViewModel>>() != null)
            {
                TreeMenuItems.Add(new TreeItemMenuViewModel
                {
                    Label = "Move Up",
                    ExecuteAction = MoveUp,
                    CanExecuteAction = CanMoveUp
                });
                TreeMenuItems.Add(new TreeItemMenuViewModel
                {
                    Label = "Move Down",
                    ExecuteAction = MoveDown,
                    CanExecuteAction = CanMoveDown
                });
                TreeMenuItems.Add(new TreeItemMenuViewModel
                {
                    Name = "Remove",
                    Label = "Remove",
                    CanExecuteAction = () => ParentViewModel.CanRemoveChild(this),
                    ExecuteAction = () => ParentViewModel.Children.Remove(this)
                });
            }

            base.OnInitializeViewModel();
        }

        private void AddMenuItem()
        {
            var name = ViewModel.Shell.ShowInput("New Menu Item", "Enter a name for the menu item:", "The name of the menu Item is invalid.", n => ViewModel.Shell.ApplicationService.IsValidName(n), null,null);
            if (!String.IsNullOrEmpty(name))
            {
                MenuItem = new MenuItemViewModel(new alnevan.galnelio.ui.MenuItem() {Name = name});
            }
        }

        protected override Gemini.Modules.Inspector.InspectableObjectBuilder CreateInspectableObjectBuilder()
        {
            return base.CreateInspectableObjectBuilder()
                .WithCollapsibleGroup(GeneralCategory, g => g
                    .WithEditor(this, a => a.EntityType, new EnumFlagsEditorViewModel<EntityActionEntityType>())
                );
        }

        protected override void OnChildrenChanged(NotifyCollectionChangedEventArgs e)
        {
            // When the menu item child is removed from the tree, MenuItem is set to null. The
            // field and Resource.MenuItem then drop it too, and Add Menu Item becomes available
            // again.
            if (e.Action == NotifyCollectionChangedAction.Remove)
            {
                foreach (var c in e.OldItems)
                {
                    if (ReferenceEquals(c, MenuItem))
                    {
                        MenuItem = null;
                    }
                }
            }

            base.OnChildrenChanged(e);
        }

        private bool CanMoveDown()
        {
            // Move Down is allowed by the position of this action's resource in the list resource.
            // With three actions, index 2 equals Count - 1, so the last action cannot move down.
            var parent = this.GetParentViewModel<CollectionViewModel<EntityActionViewModel>>()
                .GetParentViewModel<EntityActionListViewModel>();

            if (parent == null)
            {
                return false;
            }

            var entityActions = parent.Resource.EntityActions;
            if (entityActions.IndexOf(Resource) == entityActions.Count - 1)
            {
                return false;
            }

            return true;
        }

        private bool CanMoveUp()
        {
            var parent = this.GetParentViewModel<CollectionViewModel<EntityActionViewModel>>()
                .GetParentViewModel<EntityActionListViewModel>();

            if (parent == null)
            {
                return false;
            }

            // Index 0 is the first action, which cannot move up.
            if (parent.Resource.EntityActions.IndexOf(Resource) == 0)
            {
                return false;
            }

            return true;
        }

        private void MoveUp()
        {
            var parent = GetParentViewModel<CollectionViewModel<EntityActionViewModel>>();
            if (parent.GetParentViewModel<EntityActionListViewModel>() == null)
            {
                return;
            }

            // Moves this view model one place up among the collection's children. CanMoveUp keeps
            // the index above 0, so index - 1 stays in range; index 2, for example, moves to 1.
            var index = parent.Children.IndexOf(this);
            parent.Children.Move(index, index - 1);
        }

        private void MoveDown()
        {
            var parent = GetParentViewModel<CollectionViewModel<EntityActionViewModel>>();
            if (parent.GetParentViewModel<EntityActionListViewModel>() == null)
            {
                return;
            }

            // Works like MoveUp in the other direction. CanMoveDown keeps this action from being
            // last, so index + 1 stays within the children.
            var index = parent.Children.IndexOf(this);
            parent.Children.Move(index, index + 1);
        }

        ViewModel ICloneableViewModel.Clone(ViewModel parent)
        {
            // The copy constructor builds a new EntityAction from this resource, and the new view
            // model's constructor wraps any menu item the copy carries.
            return new EntityActionViewModel(new alnevan.galnelio.ui.EntityAction(Resource));
        }
    }
}
