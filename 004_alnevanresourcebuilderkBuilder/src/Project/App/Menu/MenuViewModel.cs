/*
 * Presents a menu resource as an editor tree node and as an inspectable object. Each property
 * reads from and writes to the wrapped Resource. A setter changes the resource and calls
 * DirtyNotifyOfPropertyChange only when the new value differs from the stored one. The constructor
 * wraps the menu's items in a child collection node, whose context command asks for a name and
 * adds a new item view model. OnInitializeViewModel adds a Remove command tied to the parent node.
 * CreateInspectableObjectBuilder supplies dedicated editors for the action-list name, the label
 * and the description.
 */
using Caliburn.Micro;
using Gemini.Modules.Inspector;
using alnevan.galnelio.ui;
using alnevan.resourcebuilder.kBuilder.Converters;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.resourcebuilder.kBuilder.Inspectors;
using alnevan.resourcebuilder.kBuilder.Project.App.Shared.MenuItem;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace alnevan.resourcebuilder.kBuilder.Project.App.Menu
{
    public class MenuViewModel: InheritedViewModel<alnevan.galnelio.ui.Menu>, ICloneableViewModel
    {
        #region Properties

        /// <summary>
        /// Validation runs only when the name actually changes, so assigning the current name again
        /// never throws. An invalid new name throws before Resource.Name is written, which leaves
        /// both the resource and DisplayName unchanged. On success DisplayName is kept equal to the
        /// name, so renaming to MainMenu makes the node show MainMenu.
        /// </summary>
        public override string Name
        {
            get { return Resource.Name; }
            set
            {
                if (Resource.Name != value)
                {
                    if (!ApplicationService.IsValidName(value))
                    {
                        throw new Exception("Invalid Name");
                    }
                    Resource.Name = value;
                    DisplayName = value;
                    DirtyNotifyOfPropertyChange(nameof(Name));
                }
            }
        }
        public override Uri IconSource
        {
            get
            {
                bool local = IsLocal;
                return local ? ImageSourceHelper.GetResource("Menu.png") : ImageSourceHelper.GetResource("Menu.png");
            }
        }
        public override bool CanOpen
        {
            get { return false; }
        }
        public string Ref
        {
            get { return Resource.Ref; }
            set
            {
                if (Resource.Ref != value)
                {
                    Resource.Ref = value;
                    DirtyNotifyOfPropertyChange(nameof(Ref));
                }
            }
        }
        /// <summary>
        /// Hidden from default property browsing by Browsable(false);
        /// CreateInspectableObjectBuilder adds a label editor for it instead. Unlike Name, any
        /// string is accepted here, with no validation.
        /// </summary>
        [Browsable(false)]
        public string Label
        {
            get { return Resource.Label; }
            set
            {
                if (Resource.Label != value)
                {
                    Resource.Label = value;
                    DirtyNotifyOfPropertyChange(nameof(Label));
                }
            }
        }
        [Browsable(false)]
        public string Description
        {
            get { return Resource.Description; }
            set
            {
                if (Resource.Description != value)
                {
                    Resource.Description = value;
                    DirtyNotifyOfPropertyChange(nameof(Description));
                }
            }
        }
        [Browsable(false)]
        public string EntityActionListName
        {
            get { return Resource.EntityActionListName; }
            set
            {
                if (Resource.EntityActionListName != value)
                {
                    Resource.EntityActionListName = value;
                    DirtyNotifyOfPropertyChange(nameof(EntityActionListName));
                }
            }
        }
        /// <summary>
        /// Stored as a free string and not checked against the names of existing menus.
        /// </summary>
        [DisplayName("Parent Menu")]
        public string ParentMenu
        {
            get { return Resource.ParentMenu; }
            set
            {
                if (Resource.ParentMenu != value)
                {
                    Resource.ParentMenu = value;
                    DirtyNotifyOfPropertyChange(nameof(ParentMenu));
                }
            }
        }
        public string Permission
        {
            get { return Resource.Permission; }
            set
            {
                if (Resource.Permission != value)
                {
                    Resource.Permission = value;
                    DirtyNotifyOfPropertyChange(nameof(Permission));
                }
            }
        }
        /// <summary>
        /// Assigned once in the constructor; the private setter keeps outside code from replacing
        /// the node.
        /// </summary>
        public CollectionViewModel<MenuItemViewModel> MenuItems { get; private set; }
        [Browsable(false)]
        public IEnumerable<string> EntityActionListNames
        {
            // The query is deferred, so each enumeration reads App.EntityActionLists again. The
            // combo box editor receives this property through a lambda and can therefore see lists
            // added after the inspector was built.
            get { return from eal in App.EntityActionLists select eal.Name; }
        }
        #endregion

        #region Constructors

        public MenuViewModel(alnevan.galnelio.ui.Menu menu)
            : base(menu)
        {
            // The factory lambda builds one MenuItemViewModel for each MenuItem in
            // Resource.MenuItems, and IsSortedCollection is set to false for this collection. The
            // node gets its own Add command and is added to Children so it appears under the menu.
            MenuItems = new ResourceCollectionViewModel<MenuItemViewModel, alnevan.galnelio.ui.MenuItem>("MenuItem.png", Resource.MenuItems, mi => new MenuItemViewModel(mi)) 
            { 
                DisplayName = "Menu Items",
                IsSortedCollection = false
            };
            MenuItems.TreeMenuItems.Add(new TreeItemMenuViewModel { Label = "Add Menu Item...", ExecuteAction = AddMenuItem });
            Children.Add(MenuItems);
        }

        #endregion

        #region Protected
        protected override void OnInitializeViewModel()
        {
            // Both lambdas read ParentViewModel when the command is queried or run, not when it is
            // created. Removing this node from the parent's Children is the whole action.
            TreeMenuItems.Add(new TreeItemMenuViewModel { Name = "Remove", Label = "Remove", CanExecuteAction = () => ParentViewModel.CanRemoveChild(this), ExecuteAction = () => ParentViewModel.Children.Remove(this) });
            base.OnInitializeViewModel();
        }
        protected override void OnUninitializeViewModel()
        {
            base.OnUninitializeViewModel();
        }
        protected override InspectableObjectBuilder CreateInspectableObjectBuilder()
        {
            // Extends the base builder with three editors in the general group: a combo box fed by
            // EntityActionListNames, and two label editors that take their choices from
            // App.LabelList.
            return base.CreateInspectableObjectBuilder()
                .WithCollapsibleGroup(GeneralCategory, g => g
                 .WithEditor(this, e => e.EntityActionListName, new ComboBoxEditorViewModel<string, System.Collections.Generic.IEnumerable<string>>(this, () => EntityActionListNames))
                .WithEditor(this, e => e.Label,
                    new LabelEditorViewModel<System.Collections.Generic.IEnumerable<string>>(
                                    this.App,
                                    this.App,
                                    () => this.App.LabelList,
                                    () => {
                                        // Assigns through the Label setter rather than
                                        // Resource.Label, so the change check and the notification
                                        // still run.
                                        this.App.AddLabel((l) => { Label = l; }, true);
                                    },
                                    new CultureLabelConverter()))
                             .WithEditor(this, e => e.Description,
                    new LabelEditorViewModel<System.Collections.Generic.IEnumerable<string>>(
                                    this.App,
                                    this.App,
                                    () => this.App.LabelList,
                                    () => {
                                        this.App.AddLabel((l) => { Description = l; }, true);
                                    },
                                    new CultureLabelConverter())));

        }
        #endregion

        #region Commands

        private void AddMenuItem()
        {
            string newName;
            // ShowInput checks the entered text with ApplicationService.IsValidName. Any null or
            // empty result adds nothing.
            newName = Shell.ShowInput("New Menu Item", "Enter a name for the menu item:", "The name of the menu item is invalid.", (n) => ApplicationService.IsValidName(n));
            if (!String.IsNullOrEmpty(newName))
            {
                // Only Name is set on the new MenuItem; every other field keeps the value its
                // default constructor gives.
                MenuItems.Children.Add(new MenuItemViewModel(new alnevan.galnelio.ui.MenuItem() { Name = newName }));
            }
        }

        #endregion

        #region ICloneableViewModel

        ViewModel ICloneableViewModel.Clone(ViewModel parent)
        {
            // The parent argument is not used. The clone wraps a new Menu constructed from the
            // current Resource, and its own constructor builds a fresh Menu Items node for it.
            return new MenuViewModel(new alnevan.galnelio.ui.Menu(Resource));
        }

        #endregion

    }
}
