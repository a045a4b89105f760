/*
 * Edits a permission resource and manages an optional nested operator permission. That nested
 * permission is held in three places: the _operatorPermission field, this node's Children, and
 * Resource.OperatorPermission. The OperatorPermission setter updates all three together, and
 * OnChildrenChanged feeds removals from Children back into that setter as null. When a loaded
 * resource already has an operator permission, the constructor wraps it recursively, so a chain of
 * nested permissions becomes a chain of nested view models.
 */
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Helpers;
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;

namespace alnevan.resourcebuilder.kBuilder.Project.App.Shared.Permission
{
    public class PermissionViewModel : ResourceViewModel<alnevan.galnelio.permission.Permission>, ICloneableViewModel
    {
        public override Uri IconSource => ImageSourceHelper.GetResource("Permission.png");

        public override bool CanOpen => false;

        public override string Name
        {
            get => Resource.Name;
            set
            {
                // An invalid new name throws before anything is written; a valid one also becomes
                // the tree label.
                if (Resource.Name != value)
                {
                    if (!Shell.ApplicationService.IsValidName(value))
                    {
                        throw new Exception("Invalid Name");
                    }

                    Resource.Name = value;
                    DisplayName = value;
                    DirtyNotifyOfPropertyChange("Name");
                }
            }
        }

        public alnevan.galnelio.permission.PermissionType Type
        {
            get => Resource.Type;
            set
            {
                // Type, Operation and Operator each write and report only when the value differs.
                if (Resource.Type != value)
                {
                    Resource.Type = value;
                    DirtyNotifyOfPropertyChange("Type");
                }
            }
        }

        public alnevan.galnelio.permission.PermissionOperation Operation
        {
            get => Resource.Operation;
            set
            {
                if (Resource.Operation != value)
                {
                    Resource.Operation = value;
                    DirtyNotifyOfPropertyChange("Operation");
                }
            }
        }

        public alnevan.galnelio.permission.PermissionOperator Operator
        {
            get => Resource.Operator;
            set
            {
                if (Resource.Operator != value)
                {
                    Resource.Operator = value;
                    DirtyNotifyOfPropertyChange("Operator");
                }
            }
        }

        private PermissionViewModel _operatorPermission;
        public PermissionViewModel OperatorPermission
        {
            get => _operatorPermission;
            set
            {
                if (_operatorPermission != value)
                {
                    // The old node is removed from Children before the new one is added, so
                    // replacing the operator permission does not leave both as children.
                    if (_operatorPermission != null)
                    {
                        Children.Remove(_operatorPermission);
                    }

                    if (value != null)
                    {
                        Children.Add(value);

                        Sort();

                        // The new node is selected in the tree unless the application is still
                        // opening.
                        if (!Shell.ApplicationService.IsAppOpening)
                        {
                            value.TreeIsSelected = true;
                        }
                    }

                    _operatorPermission = value;
                    Resource.OperatorPermission = value?.Resource;
                    DirtyNotifyOfPropertyChange("OperatorPermission");

                    // Refreshes the Add Operator Permission item, whose CanExecute depends on
                    // OperatorPermission being null. When this runs from the constructor the menu
                    // is still empty, so the lookup yields null and nothing is called.
                    TreeMenuItems.FirstOrDefault(m => m?.Name == "OperatorPermission")?.RequeryCanExecute();
                }
            }
        }

        public PermissionViewModel(alnevan.galnelio.permission.Permission permission) : base(permission)
        {
            // The property setter is used rather than the field, so the nested view model also
            // lands in Children and in Resource.OperatorPermission.
            if (permission.OperatorPermission != null)
            {
                OperatorPermission = new PermissionViewModel(permission.OperatorPermission);
            }
        }

        protected override void OnInitializeViewModel()
        {
            // Add Operator Permission is enabled only while no operator permission is set.
            TreeMenuItems.Add(new TreeItemMenuViewModel { Name = "OperatorPermission", Label = "Add Operator Permission...", CanExecuteAction = () => OperatorPermission == null, ExecuteAction = AddOperatorPermission });
            TreeMenuItems.Add(new TreeItemMenuViewModel { Name = "Remove", Label = "Remove", CanExecuteAction = () => ParentViewModel.CanRemoveChild(this), ExecuteAction = () => ParentViewModel.Children.Remove(this) });

            base.OnInitializeViewModel();
        }

        protected override void OnUninitializeViewModel()
        {
            base.OnUninitializeViewModel();
        }

        protected override void OnChildrenChanged(NotifyCollectionChangedEventArgs e)
        {
            // When a removal from Children takes out the current operator permission node, the
            // setter runs with null, so neither the field nor Resource.OperatorPermission keeps
            // pointing at the detached node.
            if (e.Action == NotifyCollectionChangedAction.Remove)
            {
                foreach (var child in e.OldItems)
                {
                    if (child == OperatorPermission)
                    {
                        OperatorPermission = null;
                    }
                }
            }

            base.OnChildrenChanged(e);
        }

        private void AddOperatorPermission()
        {
            var name = Shell.ShowInput("New Operator Permission", "Enter a name for the operator permission:", "The name of the operator permission is invalid.", n => Shell.ApplicationService.IsValidName(n));
            // A null or empty input leaves the permission unchanged.
            if (!string.IsNullOrEmpty(name))
            {
                OperatorPermission = new PermissionViewModel(new alnevan.galnelio.permission.Permission { Name = name });
            }
        }

        ViewModel ICloneableViewModel.Clone(ViewModel parent)
        {
            // Passes the current Resource to the Permission constructor and wraps the result. The
            // view model constructor then builds any nested operator permission; the parent
            // argument is not used.
            return new PermissionViewModel(new alnevan.galnelio.permission.Permission(Resource));
        }
    }
}
