/*
 * Wraps a menu item resource so it can be edited as a node in a tree and in a property inspector.
 * Scalar properties read and write straight through to the wrapped resource and only mark it dirty
 * when the value really changes. Action and Permission are optional single children: their setters
 * keep the private field, the resource reference, the node's Children and the enabled state of the
 * matching "Add ..." tree command in step. Enabled-when and visible-when conditions and nested
 * menu items are child collections built over the resource's own lists. Move and remove commands
 * are added at initialization, and only when the item sits inside a collection of menu items.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Gemini.Framework;
using Gemini.Modules.Inspector;
using Gemini.Modules.Inspector.Inspectors;
using alnevan.galnelio.condition;
using alnevan.galnelio.permission;
using alnevan.galnelio.ui;
using alnevan.galnelio.ui.action;
using alnevan.resourcebuilder.kBuilder.Converters;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Inspectors;
using alnevan.resourcebuilder.kBuilder.Project.App.Action;
using alnevan.resourcebuilder.kBuilder.Project.App.Shared.Conditional;
using alnevan.resourcebuilder.kBuilder.Project.App.Shared.Permission;

namespace alnevan.resourcebuilder.kBuilder.Project.App.Shared.MenuItem
{
    public class MenuItemViewModel : InheritedViewModel<alnevan.galnelio.ui.MenuItem>
    {
        /// <summary>
        /// Backing field for Permission; the setter keeps it equal to Resource.Permission's
        /// wrapper, and it is null when the item has no permission.
        /// </summary>
        private PermissionViewModel _permission;
        private ActionViewModel _action;

        #region Display Properties

        /// <summary>
        /// Name is both the resource name and the tree caption, so the setter writes both.
        /// </summary>
        public override string Name
        {
            get { return Resource.Name; }
            set
            {
                if (Resource.Name != value)
                {
                    // Validation runs before anything is changed, so an invalid name throws a
                    // plain Exception and leaves the resource, DisplayName and dirty state
                    // untouched.
                    if (!ViewModel.Shell.ApplicationService.IsValidName(value))
                        throw new Exception("Invalid Name");

                    Resource.Name = value;

                    DisplayName = value;
                    DirtyNotifyOfPropertyChange(() => Name);
                }
            }
        }

        public override Uri IconSource
        {
            get
            {
                var _ = IsLocal;
                // The icon does not depend on any state of the item; every menu item shows the
                // same image.
                return Helpers.ImageSourceHelper.GetResource("MenuItem.png");
            }
        }

        /// <summary>
        /// Reports false unconditionally, so anything that checks CanOpen treats a menu item as not
        /// openable.
        /// </summary>
        public override bool CanOpen
        {
            get { return false; }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Hidden from the default property grid because Label gets its own editor in
        /// CreateInspectableObjectBuilder instead.
        /// </summary>
        [Browsable(false)]
        public string Label
        {
            get { return Resource.Label; }
            set
            {
                // Like the other property setters, assigning the current value does nothing, so it
                // neither marks the resource dirty nor raises a change notification.
                if (Resource.Label != value)
                {
                    Resource.Label = value;
                    DirtyNotifyOfPropertyChange(() => Label);
                }
            }
        }

        public bool Enabled
        {
            get { return Resource.Enabled; }
            set
            {
                if (Resource.Enabled != value)
                {
                    Resource.Enabled = value;
                    DirtyNotifyOfPropertyChange(() => Enabled);
                }
            }
        }
        
        public bool Visible
        {
            get { return Resource.Visible; }
            set
            {
                if (Resource.Visible != value)
                {
                    Resource.Visible = value;
                    DirtyNotifyOfPropertyChange(() => Visible);
                }
            }
        }
        
        public bool ValidateOnSubmit
        {
            get { return Resource.ValidateOnSubmit; }
            set
            {
                if (Resource.ValidateOnSubmit != value)
                {
                    Resource.ValidateOnSubmit = value;
                    DirtyNotifyOfPropertyChange(() => ValidateOnSubmit);
                }
            }
        }

        public string Image
        {
            get { return Resource.Image; }
            set
            {
                if (Resource.Image != value)
                {
                    Resource.Image = value;
                    DirtyNotifyOfPropertyChange(() => Image);
                }
            }
        }

        public string Parameters
        {
            get { return Resource.Parameters; }
            set
            {
                if (Resource.Parameters != value)
                {
                    Resource.Parameters = value;
                    DirtyNotifyOfPropertyChange(() => Parameters);
                }
            }
        }

        /// <summary>
        /// The DisplayName attribute only changes the caption shown in the inspector; the resource
        /// property keeps its own name.
        /// </summary>
        [DisplayName("Entity Action List")]
        public string EntityActionListName
        {
            get { return Resource.EntityActionListName; }
            set
            {
                if (Resource.EntityActionListName != value)
                {
                    Resource.EntityActionListName = value;
                    DirtyNotifyOfPropertyChange(() => EntityActionListName);
                }
            }
        }

        [DisplayName("Entity Action List Source")]
        public string EntityActionListSource
        {
            get { return Resource.EntityActionListSource; }
            set
            {
                if (Resource.EntityActionListSource != value)
                {
                    Resource.EntityActionListSource = value;
                    DirtyNotifyOfPropertyChange(() => EntityActionListSource);
                }
            }
        }

        [DisplayName("Parent Menu")]
        public string ParentMenu
        {
            get { return Resource.ParentMenu; }
            set
            {
                if (Resource.ParentMenu != value)
                {
                    Resource.ParentMenu = value;
                    DirtyNotifyOfPropertyChange(() => ParentMenu);
                }
            }
        }
        
        public MenuItemType Type
        {
            get { return Resource.Type; }
            set
            {
                if (Resource.Type != value)
                {
                    Resource.Type = value;
                    DirtyNotifyOfPropertyChange(() => Type);
                }
            }
        }
        
        /// <summary>
        /// The three collections are assigned once in the constructor, each wrapping the matching
        /// list on Resource and turning its existing elements into view models through a factory.
        /// </summary>
        public CollectionViewModel<ConditionalViewModel> EnabledWhen { get; private set; }
        public CollectionViewModel<ConditionalViewModel> VisibleWhen { get; private set; }
        public CollectionViewModel<MenuItemViewModel> MenuItems { get; private set; }

        public PermissionViewModel Permission
        {
            get { return _permission; }
            // Setter steps: detach the old child, attach and sort the new one, store field and
            // resource, notify, then requery the "Add Permission..." command so it is enabled only
            // while no permission exists.
            set
            {
                if (_permission != value)
                {
                    if (_permission != null)
                        Children.Remove(_permission);

                    if (value != null)
                    {
                        Children.Add(value);
                        Sort();

                        // Selection is skipped while the application is opening, so loading a
                        // project that already has permissions does not move the tree selection to
                        // each one.
                        if (!ViewModel.Shell.ApplicationService.IsAppOpening)
                            value.TreeIsSelected = true;
                    }

                    _permission = value;
                    // Clearing the view model also clears the resource reference, so the saved
                    // item loses its permission.
                    Resource.Permission = value != null ? value.Resource : null;

                    DirtyNotifyOfPropertyChange(() => Permission);
                    // First, not FirstOrDefault, is used, so a tree command named "Permission"
                    // must already exist; the constructor adds it before it assigns Permission.
                    TreeMenuItems.First(m => m?.Name == "Permission")?.RequeryCanExecute();
                }
            }
        }

        public ActionViewModel Action
        {
            get { return _action; }
            // Mirrors the Permission setter: the same order of steps, applied to Resource.Action
            // and the "Add Action..." command.
            set
            {
                if (_action != value)
                {
                    if (_action != null)
                        Children.Remove(_action);

                    if (value != null)
                    {
                        Children.Add(value);
                        Sort();

                        if (!ViewModel.Shell.ApplicationService.IsAppOpening)
                            value.TreeIsSelected = true;
                    }

                    _action = value;
                    Resource.Action = value != null ? value.Resource : null;

                    DirtyNotifyOfPropertyChange(() => Action);
                    TreeMenuItems.First(m => m?.Name == "Action")?.RequeryCanExecute();
                }
            }
        }

        #endregion
        
        #region Constructors

        /// <summary>
        /// Construction order matters: the tree commands and child collections are created before
        /// Action and Permission are assigned from the resource, because those setters add children
        /// and look up their commands by name.
        /// </summary>
        public MenuItemViewModel(alnevan.galnelio.ui.MenuItem menuItem)
            : base(menuItem)
        {
            TreeMenuItems.Add(new TreeItemMenuViewModel
                              {
                                  Name = "Action",
                                  Label = "Add Action...",
                                  CanExecuteAction = () => Action == null,
                                  ExecuteAction = AddAction,
                              });

            TreeMenuItems.Add(new TreeItemMenuViewModel
                              {
                                  Name = "Permission",
                                  Label = "Add Permission...",
                                  CanExecuteAction = () => Permission == null,
                                  ExecuteAction = AddPermission,
                              });

            // IsSortedCollection is false so the conditions keep the order of the resource list
            // rather than being re-sorted.
            EnabledWhen = new ResourceCollectionViewModel<ConditionalViewModel, alnevan.galnelio.condition.Conditional>("Conditional.png", Resource.EnabledWhen, c => new ConditionalViewModel(c)) { DisplayName = "Enabled When", IsSortedCollection = false };
            EnabledWhen.TreeMenuItems.Add(new TreeItemMenuViewModel
                                          {
                                              Label = "Add Enabled When...",
                                              ExecuteAction = AddEnabledWhen,
                                          });

            Children.Add(EnabledWhen);
            
            VisibleWhen = new ResourceCollectionViewModel<ConditionalViewModel, alnevan.galnelio.condition.Conditional>("Conditional.png", Resource.VisibleWhen, c => new ConditionalViewModel(c)) { DisplayName = "Visible When", IsSortedCollection = false };
            VisibleWhen.TreeMenuItems.Add(new TreeItemMenuViewModel
                                          {
                                              Label = "Add Visible When...",
                                              ExecuteAction = AddVisibleWhen,
                                          });
            
            Children.Add(VisibleWhen);
            
            // Nested items are wrapped in this same class, so menus can nest to any depth and each
            // level has its own commands.
            MenuItems = new ResourceCollectionViewModel<MenuItemViewModel, alnevan.galnelio.ui.MenuItem>("MenuItem.png", Resource.MenuItems, mi => new MenuItemViewModel(mi)) { DisplayName = "Menu Items", IsSortedCollection = false };
            MenuItems.TreeMenuItems.Add(new TreeItemMenuViewModel
                                        {
                                            Label = "Add Menu Item...",
                                            ExecuteAction = AddMenuItem,
                                        });

            Children.Add(MenuItems);

            // Existing action and permission are routed through the property setters so they
            // become tree children exactly as newly added ones do; the resource reference is
            // written back with the same object.
            if (Resource.Action != null)
                Action = new ActionViewModel(menuItem.Action);

            if (Resource.Permission != null)
                Permission = new PermissionViewModel(menuItem.Permission);
        }

        /// <summary>
        /// The parent lookup succeeds only when the item lives in a menu item collection; otherwise
        /// no Move Up, Move Down or Remove commands are added.
        /// </summary>
        protected override void OnInitializeViewModel()
        {
            var parent = GetParentViewModel<CollectionViewModel<MenuItemViewModel>>();
            if (parent != null)
            {
                TreeMenuItems.Add(new TreeItemMenuViewModel
                                  {
                                      Label = "Move Up",
                                      ExecuteAction = MoveUp,
                                      CanExecuteAction = CanMoveUp,
                                  });

                TreeMenuItems.Add(new TreeItemMenuViewModel
                                  {
                                      Label = "Move Down",
                                      ExecuteAction = MoveDown,
                                      CanExecuteAction = CanMoveDown,
                                  });

                TreeMenuItems.Add(new TreeItemMenuViewModel
                                  {
                                      Name = "Remove",
                                      Label = "Remove",
                                      CanExecuteAction = () => ParentViewModel.CanRemoveChild(this),
                                      ExecuteAction = () => { ParentViewModel.Children.Remove(this); },
                                  });
            }

            base.OnInitializeViewModel();
        }

        protected override void OnUninitializeViewModel()
        {
            base.OnUninitializeViewModel();
        }

        protected override InspectableObjectBuilder CreateInspectableObjectBuilder()
        {
            // Adds a label editor to the General group that lists App.LabelList and, when a new
            // label is created through App.AddLabel, assigns it to Label.
            return base.CreateInspectableObjectBuilder()
                       .WithCollapsibleGroup(GeneralCategory, g => g
                        .WithEditor(this, vm => vm.Label, new LabelEditorViewModel<IEnumerable<string>>(App, App, () => App.LabelList, () => App.AddLabel(l => Label = l, true), new CultureLabelConverter())));
        }

        /// <summary>
        /// When Action or Permission is removed from Children by some other path, for example the
        /// child's own Remove command, the matching property is set to null so the resource and the
        /// "Add ..." commands stay in sync.
        /// </summary>
        protected override void OnChildrenChanged(System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // Only Remove notifications are handled; other collection changes go straight to the
            // base handler.
            if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Remove)
            {
                foreach (var oldItem in e.OldItems)
                {
                    if (oldItem == Action)
                        Action = null;
                    else if (oldItem == Permission)
                        Permission = null;
                }
            }
            
            base.OnChildrenChanged(e);
        }

        #endregion

        #region Functions

        /// <summary>
        /// Each Add method prompts for a name checked by IsValidName; a null or empty result is
        /// treated as a cancel and nothing is created.
        /// </summary>
        private void AddMenuItem()
        {
            var name = ViewModel.Shell.ShowInput("New Menu Item", "Enter a name for the menu item:", "The name of the menu item is invalid.", n => ViewModel.Shell.ApplicationService.IsValidName(n));
            
            if (!string.IsNullOrEmpty(name))
                MenuItems.Children.Add(new MenuItemViewModel(new alnevan.galnelio.ui.MenuItem { Name = name }));
        }

        private void AddAction()
        {
            var name = ViewModel.Shell.ShowInput("New Action", "Enter a name for the action:", "The name of the action is invalid.", n => ViewModel.Shell.ApplicationService.IsValidName(n));
            
            // Assigning through the setter adds the child, sorts, selects it and disables "Add
            // Action...".
            if (!string.IsNullOrEmpty(name))
                Action = new ActionViewModel(new alnevan.galnelio.ui.action.Action { Name = name });
        }

        private void AddPermission()
        {
            var name = ViewModel.Shell.ShowInput("New Permission", "Enter a name for the permission:", "The name of the permission is invalid.", n => ViewModel.Shell.ApplicationService.IsValidName(n));

            // Goes through the Permission setter, which attaches the new node and disables "Add
            // Permission...".
            if (!string.IsNullOrEmpty(name))
                Permission = new PermissionViewModel(new alnevan.galnelio.permission.Permission { Name = name });
        }

        private void AddEnabledWhen()
        {
            var name = ViewModel.Shell.ShowInput("New Enabled When", "Enter a name for the enabled when:", "The name of the enabled when is invalid.", n => ViewModel.Shell.ApplicationService.IsValidName(n));
            
            if (!string.IsNullOrEmpty(name))
                EnabledWhen.Children.Add(new ConditionalViewModel(new alnevan.galnelio.condition.Conditional { Name = name }));
        }

        private void AddVisibleWhen()
        {
            var name = ViewModel.Shell.ShowInput("New Visible When", "Enter a name for the visible when:", "The name of the visible when is invalid.", n => ViewModel.Shell.ApplicationService.IsValidName(n));

            if (!string.IsNullOrEmpty(name))
                VisibleWhen.Children.Add(new ConditionalViewModel(new alnevan.galnelio.condition.Conditional { Name = name }));
        }
        
        /// <summary>
        /// The position is taken from the resource list of the owner: the menu two levels up, or,
        /// for a nested item, the parent menu item. For example, with 3 items the last one has
        /// index 2, which equals Count - 1, so moving down is disabled.
        /// </summary>
        private bool CanMoveDown()
        {
            var parent = GetParentViewModel<CollectionViewModel<MenuItemViewModel>>();
            var menuViewModel = parent.GetParentViewModel<Menu.MenuViewModel>();
            var menuItemViewModel = parent.GetParentViewModel<MenuItemViewModel>();

            var menuItems = menuViewModel?.Resource.MenuItems;

            // Falls back to the enclosing menu item's list when the collection does not belong to
            // a menu.
            if (menuViewModel == null)
                menuItems = menuItemViewModel?.Resource.MenuItems;

            var index = menuItems.IndexOf(Resource);
            if (index == menuItems.Count - 1)
                return false;

            return true;
        }

        private bool CanMoveUp()
        {
            var parent = GetParentViewModel<CollectionViewModel<MenuItemViewModel>>();
            var menuViewModel = parent.GetParentViewModel<Menu.MenuViewModel>();
            var menuItemViewModel = parent.GetParentViewModel<MenuItemViewModel>();

            var menuItems = menuViewModel?.Resource.MenuItems;

            if (menuViewModel == null)
                menuItems = menuItemViewModel?.Resource.MenuItems;

            var index = menuItems.IndexOf(Resource);
            // The first item, at index 0, cannot move up; any other position can.
            if (index == 0)
                return false;

            return true;
        }

        /// <summary>
        /// Moves the view model within the parent collection's Children, e.g. index 2 becomes 1.
        /// CanMoveUp blocks this at index 0, where Move(0, -1) would be out of range.
        /// </summary>
        private void MoveUp()
        {
            var viewModel = GetParentViewModel<CollectionViewModel<MenuItemViewModel>>();
            var index = viewModel.Children.IndexOf(this);
            viewModel.Children.Move(index, index - 1);
        }

        /// <summary>
        /// Counterpart of MoveUp, e.g. index 1 becomes 2; CanMoveDown blocks this for the last
        /// item, where the target index would equal Count.
        /// </summary>
        private void MoveDown()
        {
            var viewModel = GetParentViewModel<CollectionViewModel<MenuItemViewModel>>();
            var index = viewModel.Children.IndexOf(this);
            viewModel.Children.Move(index, index + 1);
        }

        #endregion
    }
}
