/*
 * Wraps an ActorFilter resource for the tree editor, exposing its Path and an optional Condition
 * as editable properties. The Condition setter keeps three things in step: the node's Children,
 * the resource's own condition and the enabled state of the "Condition" menu entry. Removing the
 * condition node from Children clears Condition through OnChildrenChanged, so the resource does
 * not keep a condition whose node is gone. The constructor builds the menu before it assigns an
 * existing condition, because the setter looks up the "Condition" menu entry.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using alnevan.galnelio.hub.definition;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Project.App.HubDef.Condition;

namespace alnevan.resourcebuilder.kBuilder.Project.App.HubDef
{
    [LocalizedDisplayName(typeof(ActorFilterViewModel))]
    public class ActorFilterViewModel : ResourceViewModel<ActorFilter>
    {
        private IResourceViewModel<alnevan.galnelio.hub.condition.Condition> _condition;
        [Browsable(false)]
        public override string Name { get => null; set { } }
        public override Uri IconSource { get => Helpers.ImageSourceHelper.GetResource("ActorFilter.png"); }
        [LocalizedDisplayName(typeof(ActorFilterViewModel), nameof(Path))]
        [LocalizedDescription(typeof(ActorFilterViewModel), nameof(Path))]
        public string Path
        {
            get => Resource.Path();
            set
            {
                // Assigning the current path again neither rewrites the resource nor marks the
                // view model dirty.
                if (Resource.Path() != value)
                {
                    Resource.Path(value);
                    DirtyNotifyOfPropertyChange(nameof(Path));
                }
            }
        }
        public IResourceViewModel<alnevan.galnelio.hub.condition.Condition> Condition
        {
            get => _condition;
            set
            {
                if (_condition != value)
                {
                    // The old condition node is removed before the new one is added, so at most
                    // one condition node sits among the children.
                    if (_condition != null)
                        Children.Remove(_condition);

                    if (value != null)
                    {
                        Children.Add(value);
                        Sort();
                        // While the application is opening, the new node is not selected, so
                        // loading a saved condition does not move the tree selection.
                        if(!ViewModel.Shell.ApplicationService.IsAppOpening)
                            value.TreeIsSelected = true;
                    }

                    _condition = value;
                    Resource.Condition(value?.Resource);
                    DirtyNotifyOfPropertyChange(nameof(Condition));
                    // First throws if no "Condition" entry exists; re-querying it updates its
                    // enabled state, whose CanExecute depends on Condition being null.
                    TreeMenuItems.First(m => m?.Name == "Condition").RequeryCanExecute();
                }
            }
        }

        #region Constructor
        public ActorFilterViewModel(ActorFilter actorFilter)
            : base(actorFilter)
        {
            TreeMenuItems.Add(new TreeItemMenuViewModel()
            {
                Name = "Condition",
                Label = "Add Condition",
                CanExecuteAction = () => Condition == null,
                ExecuteAction = AddCondition,
            });
            TreeMenuItems.Add(null);
            TreeMenuItems.Add(new TreeItemMenuViewModel()
            {
                Name = "Remove",
                Label = "Remove",
                CanExecuteAction = () => ParentViewModel.CanRemoveChild(this),
                ExecuteAction = () => ParentViewModel.Children.Remove(this)
            });

            // An existing condition is wrapped through the registry and assigned through the
            // setter, so it also becomes a child node and the menu entry is disabled.
            if (Resource.Condition() != null)
                Condition = ResourceRegistry<IResourceViewModel<alnevan.galnelio.hub.condition.Condition>, alnevan.galnelio.hub.condition.Condition>.Create(actorFilter.Condition());
        }
        #endregion
        #region InitializeViewModel
        protected override void OnInitializedViewModel()
        {
            base.OnInitializedViewModel();
        }
        #endregion
        #region UninitializeViewModel
        protected override void OnUninitializeViewModel()
        {
            base.OnUninitializeViewModel();
        }
        #endregion
        #region NotifyCollectionChanged
        protected override void OnChildrenChanged(NotifyCollectionChangedEventArgs e)
        {
            // When the removed child is the current condition, for example through its own Remove
            // entry, Condition is set to null so the resource and menu follow.
            if(e.Action == NotifyCollectionChangedAction.Remove)
            {
                foreach (var c in e.OldItems)
                {
                    if (c == Condition)
                        Condition = null;
                }
            }

            base.OnChildrenChanged(e);
        }
        #endregion
        #region AddCondition
        private void AddCondition()
        {
            var conditionPrompt = new ConditionPromptViewModel(this);
            ViewModel.Shell.ShowInput("New Condition",
                "Select a new condition:",
                "The condition type is required.",
                null,
                conditionPrompt);
            // The prompt's result is read after ShowInput returns; if the prompt was not accepted,
            // Condition is left unchanged.
            if (conditionPrompt.Accepted)
            {
                // The created view model is cast to a condition view model before it is assigned
                // through the Condition setter.
                var condition = (IResourceViewModel<alnevan.galnelio.hub.condition.Condition>)conditionPrompt.SelectedType.Create();
                Condition = condition;
            }
        }
        #endregion
    }
}
