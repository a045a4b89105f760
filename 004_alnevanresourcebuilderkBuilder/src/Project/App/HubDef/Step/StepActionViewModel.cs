/*
 * Presents one step action of a hub definition as a tree node and inspector target, and writes
 * each edit back into the wrapped StepAction resource. The constructor builds the node's context
 * menu. It adds a Directives child over the resource's directive list. When the resource already
 * has a visible-when condition, it wraps that condition through the registry and attaches it. The
 * VisibleWhen setter keeps the Children list, the _visibleWhen field and the resource's condition
 * in step. OnChildrenChanged clears all three when a removal includes that child.
 */
using Caliburn.Micro;
using Gemini.Modules.Inspector;
using Gemini.Modules.Inspector.Inspectors;
using alnevan.galnelio.hub.definition;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.resourcebuilder.kBuilder.Inspectors;
using alnevan.resourcebuilder.kBuilder.Project.App.HubDef.Condition;
using alnevan.resourcebuilder.kBuilder.Project.App.HubDef.Directive;
using alnevan.resourcebuilder.kBuilder.Properties;
using alnevan.resourcebuilder.kBuilder.Shell;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Collections.Specialized;
using ConditionResource = alnevan.galnelio.hub.condition.Condition;
using DirectiveResource = alnevan.galnelio.hub.definition.directive.Directive;

namespace alnevan.resourcebuilder.kBuilder.Project.App.HubDef.Step
{
    public class StepActionViewModel : ResourceViewModel<StepAction>
    {
        /// <summary>
        /// Holds the same instance that sits in Children, so the setter can find and remove the
        /// previous condition node.
        /// </summary>
        private IResourceViewModel<ConditionResource> _visibleWhen;

        /// <summary>
        /// Reads as null, ignores writes and is hidden from the property grid.
        /// </summary>
        [Browsable(false)]
        public override string Name { get => null; set { } }

        public override Uri IconSource => ImageSourceHelper.GetResource("StepAction.png");

        /// <summary>
        /// Hidden from default browsing; it is edited through the check-combo editor added in
        /// CreateInspectableObjectBuilder.
        /// </summary>
        [Browsable(false)]
        public string Actors
        {
            get => Resource.Actors();
            set
            {
                // Writes and raises the dirty notification only on a real change, so assigning an
                // equal string leaves the resource untouched.
                if (Resource.Actors() != value)
                {
                    Resource.Actors(value);
                    DirtyNotifyOfPropertyChange(nameof(Actors));
                }
            }
        }

        public bool Disabled
        {
            get => Resource.Disabled();
            set
            {
                // Same guard as Actors: only a changed flag is written and marked dirty.
                if (Resource.Disabled() != value)
                {
                    Resource.Disabled(value);
                    DirtyNotifyOfPropertyChange(nameof(Disabled));
                }
            }
        }

        public IResourceViewModel<ConditionResource> VisibleWhen
        {
            get => _visibleWhen;
            set
            {
                // Assigning the instance already held does nothing.
                if (_visibleWhen != value)
                {
                    // If this removal reaches OnChildrenChanged, that handler re-enters this
                    // setter with null while the field still holds the old child. The outer call
                    // then carries on and stores the new value.
                    if (_visibleWhen != null) { Children.Remove(_visibleWhen); }
                    if (value != null)
                    {
                        Children.Add(value);
                        Sort();
                        // Nodes created while the application is opening are not selected, so
                        // loading does not move the tree selection. The constructor also passes
                        // through here.
                        if (!alnevan.resourcebuilder.kBuilder.Core.ViewModel.Shell.ApplicationService.IsAppOpening) { value.TreeIsSelected = true; }
                    }
                    _visibleWhen = value;
                    // Stores the wrapped resource, or null to clear the condition.
                    Resource.VisibleWhen(value?.Resource);
                    DirtyNotifyOfPropertyChange(nameof(VisibleWhen));
                    // The "VisibleWhen" menu item is enabled only while no condition exists. First
                    // throws if that item is missing, so the constructor must add it before any
                    // assignment.
                    TreeMenuItems.First(m => m?.Name == "VisibleWhen").RequeryCanExecute();
                }
            }
        }

        public override Boolean CanOpen => false;

        public CollectionViewModel<IResourceViewModel<DirectiveResource>> Directives { get; private set; }

        public StepActionViewModel(StepAction stepAction)
          : base(stepAction)
        {
            this.TreeMenuItems.Add(new TreeItemMenuViewModel
            {
                Name = "VisibleWhen",
                Label = "Add Visible When",
                CanExecuteAction = () => this.VisibleWhen == null,
                ExecuteAction = new System.Action(this.AddVisibleWhen)
            });
            // A null entry; the lookup in the VisibleWhen setter skips it through m?.Name.
            this.TreeMenuItems.Add(null);
            this.TreeMenuItems.Add(new TreeItemMenuViewModel()
            {
                Name = "Remove",
                Label = "Remove",
                CanExecuteAction = () => this.ParentViewModel.CanRemoveChild(this),
                ExecuteAction = () => this.ParentViewModel.Children.Remove(this)
            });
            // Each directive in the resource's list gets its view model from
            // DirectiveViewModel.OnNewDirective. The collection is left unsorted, so directive
            // order is kept.
            ResourceCollectionViewModel<IResourceViewModel<DirectiveResource>, DirectiveResource> resourceCollectionViewModel = new ResourceCollectionViewModel<IResourceViewModel<DirectiveResource>, DirectiveResource>("Directive.png", this.Resource.Directives(), d => DirectiveViewModel.OnNewDirective(d));
            resourceCollectionViewModel.DisplayName = "Directives";
            resourceCollectionViewModel.IsSortedCollection = false;
            this.Directives = resourceCollectionViewModel;
            this.Directives.TreeMenuItems.Add(new TreeItemMenuViewModel()
            {
                Label = "Add Directive...",
                ExecuteAction = new System.Action(this.AddDirective)
            });
            this.Children.Add(this.Directives);
            // Runs after the menu items are added, because the VisibleWhen setter requeries the
            // "VisibleWhen" item.
            if (this.Resource.VisibleWhen() != null)
            {
                this.VisibleWhen = ResourceRegistry<IResourceViewModel<ConditionResource>, ConditionResource>.Create(this.Resource.VisibleWhen());
                // The registry's result is checked for null before the display name is set.
                if (this.VisibleWhen != null)
                    ((IHaveDisplayName)this.VisibleWhen).DisplayName = "Visible When";
            }
        }

        /// <summary>
        /// Defers entirely to the base class.
        /// </summary>
        protected override void OnInitializeViewModel()
        {
            base.OnInitializeViewModel();
        }

        /// <summary>
        /// Defers entirely to the base class.
        /// </summary>
        protected override void OnUninitializeViewModel()
        {
            base.OnUninitializeViewModel();
        }

        protected override void OnChildrenChanged(NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Remove)
            {
                // One removal can carry several items. Each is compared by reference with the
                // current condition.
                foreach (object oldItem in e.OldItems)
                {
                    if (oldItem == this.VisibleWhen)
                        this.VisibleWhen = null;
                }
            }
            base.OnChildrenChanged(e);
        }

        protected override InspectableObjectBuilder CreateInspectableObjectBuilder()
        {
            // Searches the ancestors with no depth limit. The editor then reads hubDef.ActorList
            // for its choices, with Resources.Everyone passed alongside.
            HubDefViewModel hubDef = this.GetAncestorViewModel<HubDefViewModel>(int.MaxValue);
            return base.CreateInspectableObjectBuilder().WithCollapsibleGroup(StepActionViewModel.GeneralCategory, (Func<CollapsibleGroupBuilder, CollapsibleGroupBuilder>)(g => ((InspectorBuilder<CollapsibleGroupBuilder>)g).WithEditor<StepActionViewModel, string, CheckComboBoxEditorViewModel>(this, (System.Linq.Expressions.Expression<Func<StepActionViewModel, string>>)(a => a.Actors), new CheckComboBoxEditorViewModel((object)hubDef, (System.Linq.Expressions.Expression<Func<IEnumerable<string>>>)(() => hubDef.ActorList), Resources.Everyone))));
        }

        private void AddDirective()
        {
            // The prompt lists every registered directive type, sorted by display name.
            PromptSelectionViewModel<IViewModelInfo> input = new PromptSelectionViewModel<IViewModelInfo>(ResourceRegistry<IResourceViewModel<DirectiveResource>, DirectiveResource>.GetTypes().OrderBy<IViewModelInfo, string>(vmi => vmi.DisplayName))
            {
                DisplayMemberPath = "DisplayName"
            };
            alnevan.resourcebuilder.kBuilder.Core.ViewModel.Shell.ShowInput("New Directive", "Select a new directive:", "The directive type is required.", null, input);
            // A cancelled prompt adds nothing.
            if (!input.Accepted)
                return;
            IViewModel child = input.SelectedItem.Create(null, null);
            // The new directive view model is appended to the Directives collection, not to this
            // node's own Children.
            this.Directives.Children.Add(child);
        }

        private void AddVisibleWhen()
        {
            ConditionPromptViewModel input = new ConditionPromptViewModel(this);
            alnevan.resourcebuilder.kBuilder.Core.ViewModel.Shell.ShowInput("New Condition", "Select a new condition:", "The condition type is required.", null, input);
            if (!input.Accepted)
                return;
            // Assumes each selectable condition type creates an
            // IResourceViewModel<ConditionResource>.
            IResourceViewModel<ConditionResource> instance = (IResourceViewModel<ConditionResource>)input.SelectedType.Create(null, null);
            ((IHaveDisplayName)instance).DisplayName = "Visible When";
            // Goes through the setter, which adds the child, selects it unless the app is opening,
            // updates the resource and requeries the menu.
            this.VisibleWhen = instance;
        }
    }
}
