/*
 * Presents an application role as an editor tree node. Simple fields such as the name, reference,
 * type, command and entity attribute map straight onto the wrapped AppRole. Each setter writes and
 * notifies only when the value differs. The constructor builds four child collection nodes over
 * the role's entity actions, entity action lists, entity views and operations. Each node has an
 * Add command that asks for a validated name and appends a new view model with only that name set.
 * After construction, OnInitializeViewModel adds a Remove command tied to the parent, and the
 * inspector gets label editors for the label and description.
 */
using Caliburn.Micro;
using Gemini.Modules.Inspector;
using alnevan.galnelio.app;
using alnevan.galnelio.entity;
using alnevan.galnelio.ui;
using alnevan.resourcebuilder.kBuilder.Converters;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.resourcebuilder.kBuilder.Inspectors;
using alnevan.resourcebuilder.kBuilder.Project.App.EntityView;
using alnevan.resourcebuilder.kBuilder.Project.App.Shared.EntityAction;
using alnevan.resourcebuilder.kBuilder.Project.App.Shared.EntityActionList;
using System;
using System.ComponentModel;

namespace alnevan.resourcebuilder.kBuilder.Project.App.Role
{
    public class RoleViewModel : InheritedViewModel<alnevan.galnelio.app.AppRole>
    {
        #region Properties

        /// <summary>
        /// Validation runs only for a changed name, so reassigning the current name never throws.
        /// An invalid name throws before Resource.Name or DisplayName is touched. A valid name
        /// updates both, so the tree label follows the role's name.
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
        /// Compared with != before writing, so assigning the current type raises no notification
        /// and does not mark anything through DirtyNotifyOfPropertyChange.
        /// </summary>
        public alnevan.galnelio.app.AppRoleType Type
        {
            get { return Resource.Type; }
            set
            {
                if (Resource.Type != value)
                {
                    Resource.Type = value;
                    DirtyNotifyOfPropertyChange(nameof(Type));
                }
            }
        }
        public override Uri IconSource
        {
            get
            {
                bool local = IsLocal;
                return local ? ImageSourceHelper.GetResource("Role.png") : ImageSourceHelper.GetResource("Role.png");
            }
        }
        public override bool CanOpen
        {
            get { return false; }
        }
        /// <summary>
        /// Hidden from default property browsing; CreateInspectableObjectBuilder gives it a label
        /// editor that lists App.LabelList.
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
        /// <summary>
        /// Follows the same write-only-on-change rule as Type, with no validation beyond the type
        /// of the value.
        /// </summary>
        public alnevan.galnelio.app.AppRoleCommand Command
        {
            get { return Resource.Command; }
            set
            {
                if (Resource.Command != value)
                {
                    Resource.Command = value;
                    DirtyNotifyOfPropertyChange(nameof(Command));
                }
            }
        }
        /// <summary>
        /// Kept as a plain string; nothing here checks it against the attributes of any entity.
        /// </summary>
        [DisplayName("Entity Attribute")]
        public string EntityAttribute
        {
            get { return Resource.EntityAttribute; }
            set
            {
                if (Resource.EntityAttribute != value)
                {
                    Resource.EntityAttribute = value;
                    DirtyNotifyOfPropertyChange(nameof(EntityAttribute));
                }
            }
        }
        /// <summary>
        /// The four collection properties are assigned once in the constructor and then appear in
        /// the tree through Children.
        /// </summary>
        public CollectionViewModel<EntityActionListViewModel> EntityActionLists { get; private set; }
        public CollectionViewModel<EntityActionViewModel> EntityActions { get; private set; }
        public CollectionViewModel<OperationViewModel> Operations { get; private set; }
        public CollectionViewModel<EntityViewViewModel> EntityViews { get; private set; }
        #endregion

        #region Constructors

        public RoleViewModel(AppRole role)
            : base(role)
        {
            // Each collection wraps one list from Resource with a factory lambda that turns every
            // model into its view model. It gets an Add command in its tree menu and is appended
            // to Children. Because Children receives them in this order, entity actions come first
            // and operations last.
            EntityActions = new ResourceCollectionViewModel<EntityActionViewModel, alnevan.galnelio.ui.EntityAction>("EntityAction.png", Resource.EntityActions, e => new EntityActionViewModel(e)) { DisplayName = "Entity Actions" };
            EntityActions.TreeMenuItems.Add(new TreeItemMenuViewModel { Label = "Add Entity Action...", ExecuteAction = AddEntityAction });
            Children.Add(EntityActions);

            EntityActionLists = new ResourceCollectionViewModel<EntityActionListViewModel, alnevan.galnelio.ui.EntityActionList>("EntityActionList.png", Resource.EntityActionLists, e => new EntityActionListViewModel(e)) { DisplayName = "Entity Action Lists" };
            EntityActionLists.TreeMenuItems.Add(new TreeItemMenuViewModel { Label = "Add Entity Action List...", ExecuteAction = AddEntityActionList });
            Children.Add(EntityActionLists);

            EntityViews = new ResourceCollectionViewModel<EntityViewViewModel, alnevan.galnelio.entity.EntityView>("EntityView.png", Resource.EntityViews, e => new EntityViewViewModel(e)) { DisplayName = "Entity Views" };
            EntityViews.TreeMenuItems.Add(new TreeItemMenuViewModel { Label = "Add Entity View...", ExecuteAction = AddEntityView });
            Children.Add(EntityViews);

            // Operations wrap AppOperation models, while the other three collections use ui and
            // entity types.
            Operations = new ResourceCollectionViewModel<OperationViewModel, AppOperation>("Operation.png", Resource.Operations, o => new OperationViewModel(o)) { DisplayName = "Operations" };
            Operations.TreeMenuItems.Add(new TreeItemMenuViewModel { Label = "Add Operation...", ExecuteAction = AddOperation });
            Children.Add(Operations);
        }

        #endregion

        #region Protected
        protected override void OnInitializeViewModel()
        {
            // The lambdas read ParentViewModel at the moment the command is checked or run, so
            // they work even though the parent is only known after construction. Remove simply
            // drops this node from the parent's Children.
            TreeMenuItems.Add(new TreeItemMenuViewModel { Name = "Remove", Label = "Remove", CanExecuteAction = () => ParentViewModel.CanRemoveChild(this), ExecuteAction = () => ParentViewModel.Children.Remove(this) });
            base.OnInitializeViewModel();
        }
        protected override void OnUninitializeViewModel()
        {
            base.OnUninitializeViewModel();
        }
        protected override InspectableObjectBuilder CreateInspectableObjectBuilder()
        {
            // Adds two label editors to the general group. Each offers the current App.LabelList,
            // and its add action creates a label through App.AddLabel and assigns it back to this
            // role.
            return base.CreateInspectableObjectBuilder()
                .WithCollapsibleGroup(GeneralCategory, g => g
                 .WithEditor(this, e => e.Label, 
                    new LabelEditorViewModel<System.Collections.Generic.IEnumerable<string>>(
                                    this.App, 
                                    this.App, 
                                    () => this.App.LabelList, 
                                    () => {
                                        // Assigning through the Label setter keeps the change
                                        // check and DirtyNotifyOfPropertyChange in the path;
                                        // writing Resource.Label directly would skip both.
                                        this.App.AddLabel((l) => { Label = l; }, true);
                                    },
                                    new CultureLabelConverter()))
                             .WithEditor(this, e => e.Description, 
                    new LabelEditorViewModel<System.Collections.Generic.IEnumerable<string>>(
                                    this.App,
                                    this.App,
                                    () => this.App.LabelList,
                                    () => {
                                        // Same pattern as Label, so a newly added label becomes
                                        // the description through its setter.
                                        this.App.AddLabel((l) => { Description = l; }, true);
                                    },
                                    new CultureLabelConverter())));

        }
        #endregion

        #region Private Commands

        /// <summary>
        /// The four Add commands share one shape: prompt with a name validator, return without
        /// change on a null or empty result, else wrap a new model that has only Name set.
        /// </summary>
        private void AddEntityAction()
        {
            string newName;
            newName = Shell.ShowInput("New Entity Action", "Enter a name for the entity action:", "The name of the entity action is invalid.", (n) => ApplicationService.IsValidName(n));
            if (!String.IsNullOrEmpty(newName))
            {
                // The new EntityAction carries only its name; its other fields keep the defaults
                // of its parameterless constructor.
                EntityActions.Children.Add(new EntityActionViewModel(new alnevan.galnelio.ui.EntityAction() { Name = newName }));
            }
        }
        private void AddEntityActionList()
        {
            string newName;
            newName = Shell.ShowInput("New Entity Action List", "Enter a name for the entity action list:", "The name of the entity action list is invalid.", (n) => ApplicationService.IsValidName(n));
            if (!String.IsNullOrEmpty(newName))
            {
                // Appended to the Entity Action Lists node, the same collection
                // Resource.EntityActionLists was wrapped in.
                EntityActionLists.Children.Add(new EntityActionListViewModel(new alnevan.galnelio.ui.EntityActionList() { Name = newName }));
            }
        }
        private void AddEntityView()
        {
            string newName;
            newName = Shell.ShowInput("New Entity View", "Enter a name for the entity view:", "The name of the entity view is invalid.", (n) => ApplicationService.IsValidName(n));
            if (!String.IsNullOrEmpty(newName))
            {
                // Uses the entity namespace's EntityView type, matching the model type given to
                // the EntityViews collection.
                EntityViews.Children.Add(new EntityViewViewModel(new alnevan.galnelio.entity.EntityView() { Name = newName }));
            }
        }
        private void AddOperation()
        {
            string newName;
            newName = Shell.ShowInput("New Operation", "Enter a name for the operation:", "The name of the operation is invalid.", (n) => ApplicationService.IsValidName(n));
            if (!String.IsNullOrEmpty(newName))
            {
                // A cancelled or empty prompt never reaches this point, so each added operation
                // has a name that passed IsValidName.
                Operations.Children.Add(new OperationViewModel(new  alnevan.galnelio.app.AppOperation() { Name = newName }));
            }
        }

        #endregion
    }
}
