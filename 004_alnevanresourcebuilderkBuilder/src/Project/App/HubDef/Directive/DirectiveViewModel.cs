/*
 * Base tree node for one directive that can own an optional condition child. The Condition
 * property keeps three things in step: the node's Children, the directive model's condition, and
 * the enabled state of the "Add Condition..." menu item. The constructor builds the context menu
 * in a fixed order and then wraps any condition the model already has. When the condition child is
 * removed through Children, OnChildrenChanged clears the property, so the model follows.
 */
using System;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using Caliburn.Micro;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.hub.definition.directive;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.resourcebuilder.kBuilder.Project.App.HubDef.Condition;
using alnevan.resourcebuilder.kBuilder.Project.App.HubDef.Step;
using alnevan.resourcebuilder.kBuilder.Shell;

namespace alnevan.resourcebuilder.kBuilder.Project.App.HubDef.Directive
{
    public abstract class DirectiveViewModel : ResourceViewModel<alnevan.galnelio.hub.definition.directive.Directive>, IDirectiveViewModel
    {
        IResourceViewModel<alnevan.galnelio.hub.condition.Condition> _condition;

        public override Uri IconSource { get { return ImageSourceHelper.GetResource("Directive.png"); } }

        public override bool CanOpen { get { return false; } }

        public IResourceViewModel<alnevan.galnelio.hub.condition.Condition> Condition
        {
            get { return _condition; }
            set
            {
                // A change is applied only when the value differs, so assigning the same condition
                // again adds no duplicate child.
                if (_condition != value)
                {
                    if (_condition != null)
                    {
                        Children.Remove(_condition);
                    }

                    if (value != null)
                    {
                        Children.Add(value);

                        Sort();

                        // While the application is opening, the new condition is not selected, so
                        // loading a project does not move the tree selection.
                        if (!Shell.ApplicationService.IsAppOpening)
                        {
                            value.TreeIsSelected = true;
                        }
                    }

                    _condition = value;
                    // A null value clears the model's condition, so model and tree stay the same.
                    Resource.SetCondition(value != null ? value.Resource : null);

                    DirtyNotifyOfPropertyChange("Condition");
                    // Refreshes "Add Condition...", whose CanExecute tests Condition == null. The
                    // null-conditional is needed because the menu list holds a null entry.
                    TreeMenuItems.First(m => m?.Name == "Condition").RequeryCanExecute();
                }
            }
        }

        public bool Disabled
        {
            get { return Resource.Disabled(); }
            set
            {
                if (Resource.Disabled() != value)
                {
                    Resource.Disabled(value);
                    DirtyNotifyOfPropertyChange("Disabled");
                }
            }
        }

        public DirectiveViewModel(alnevan.galnelio.hub.definition.directive.Directive directive) : base(directive)
        {
            TreeMenuItems.Add(
                new TreeItemMenuViewModel()
                {
                    Name = "Condition",
                    Label = "Add Condition...",
                    CanExecuteAction = () => Condition == null,
                    ExecuteAction = AddCondition
                });

            // Subclass items are added here so that they are sorted together with "Add
            // Condition...".
            AddMenuItems();

            // Only the entries added so far are sorted; the items added after this call keep their
            // fixed order at the end.
            SortTreeMenuItems();
            // A null entry is placed between the sorted group and the move and remove items; any
            // lookup in TreeMenuItems has to allow for it.
            TreeMenuItems.Add(null);

            TreeMenuItems.Add(new TreeItemMenuViewModel() { Label = "Move Up", ExecuteAction = MoveUp, CanExecuteAction = CanMoveUp });
            TreeMenuItems.Add(new TreeItemMenuViewModel() { Label = "Move Down", ExecuteAction = MoveDown, CanExecuteAction = CanMoveDown });
            TreeMenuItems.Add(new TreeItemMenuViewModel()
            {
                Name = "Remove",
                Label = "Remove",
                CanExecuteAction = () => ParentViewModel.CanRemoveChild(this),
                ExecuteAction = () => ParentViewModel.Children.Remove(this)
            });

            // Wraps the model's existing condition. If the registry returns null, the setter sees
            // no change and adds no child.
            if (directive.Condition() != null)
            {
                this.Condition = ResourceRegistry<IResourceViewModel<alnevan.galnelio.hub.condition.Condition>, alnevan.galnelio.hub.condition.Condition>.Create(directive.Condition());
                if (this.Condition != null)
                {
                    Condition.DisplayName = "Condition";
                }
            }
        }

        /// <summary>
        /// Hook for subclasses to add their own menu entries before sorting; the base adds none.
        /// </summary>
        protected virtual void AddMenuItems()
        {

        }

        protected override void OnInitializeViewModel()
        {
            base.OnInitializeViewModel();
        }

        /// <summary>
        /// Catches the condition being removed through Children, for example by its own Remove
        /// command, and clears the property so the model and menu update.
        /// </summary>
        protected override void OnChildrenChanged(NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Remove)
            {
                foreach (var oldItem in e.OldItems)
                {
                    if (oldItem == Condition)
                    {
                        Condition = null;
                    }
                }
            }

            base.OnChildrenChanged(e);
        }

        void AddCondition()
        {
            var viewModel = new ConditionPromptViewModel(this);
            // Accepted is read right after ShowInput returns; any value but true leaves the
            // condition unchanged.
            Shell.ShowInput("New Condition", "Select a new condition:", "The condition type is required.", null, viewModel, null);

            if (viewModel.Accepted == true)
            {
                var condition = (IResourceViewModel<alnevan.galnelio.hub.condition.Condition>)viewModel.SelectedType.Create(null, null);
                condition.DisplayName = "Condition";

                Condition = condition;
            }
        }

        /// <summary>
        /// Wraps a directive model in its registered view model through the same registry used for
        /// conditions.
        /// </summary>
        public static IResourceViewModel<alnevan.galnelio.hub.definition.directive.Directive> OnNewDirective(alnevan.galnelio.hub.definition.directive.Directive directive)
        {
            return ResourceRegistry<IResourceViewModel<alnevan.galnelio.hub.definition.directive.Directive>, alnevan.galnelio.hub.definition.directive.Directive>.Create(directive);
        }
    }
}
