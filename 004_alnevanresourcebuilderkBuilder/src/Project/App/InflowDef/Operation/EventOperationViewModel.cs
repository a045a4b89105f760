/*
 * Edits an event operation whose name, source and new entity policy pass straight through to the
 * EventOperation resource. Its optional When condition is held in two places: as a child tree node
 * and, in the resource, as a one-item collection. The When setter keeps these two in step, and
 * OnChildrenChanged clears When whenever its node leaves Children. The Add When menu item is
 * enabled only while no condition exists; it prompts for a condition type and assigns the created
 * view model to When.
 */
using Caliburn.Micro;
using alnevan.galnelio.inflow;
using alnevan.galnelio.inflow.operation;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Project.App.HubDef.Condition;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace alnevan.resourcebuilder.kBuilder.Project.App.InflowDef.Operation
{
    public class EventOperationViewModel : OperationViewModel, ICloneableViewModel
    {
        /// <summary>
        /// Backing node for When, kept apart from Children so the setter can find the old node to
        /// remove.
        /// </summary>
        private IResourceViewModel<galnelio.hub.condition.Condition>? _when;

        public new EventOperation Resource => (EventOperation)base.Resource;
        public override Uri IconSource => Helpers.ImageSourceHelper.GetResource("EventOperation.png");
        public override bool CanOpen => false;

        /// <summary>
        /// Browsable is turned back on because the base class hides Name; an invalid name throws
        /// before the resource changes, and unlike InflowDef the display name is not updated.
        /// </summary>
        [Browsable(true)]
        public override string Name
        {
            get { return Resource.Name; }
            set
            {
                if (Resource.Name != value)
                {
                    if (!Shell.ApplicationService.IsValidName(value))
                        throw new Exception("Invalid Name");

                    Resource.Name = value;
                    DirtyNotifyOfPropertyChange(nameof(Name));
                }
            }
        }
        public string? Source
        {
            get { return Resource.Source; }
            set
            {
                if (Resource.Source != value)
                {
                    Resource.Source = value;
                    DirtyNotifyOfPropertyChange(nameof(Source));
                }
            }
        }
        [DisplayName("New Entity Policy")]
        public NewEntityPolicy NewEntityPolicy
        {
            get { return Resource.NewEntityPolicy; }
            set
            {
                if (Resource.NewEntityPolicy != value)
                {
                    Resource.NewEntityPolicy = value;
                    DirtyNotifyOfPropertyChange(nameof(NewEntityPolicy));
                }
            }
        }
        /// <summary>
        /// Setting swaps the old condition node in Children for the new one. It then rebuilds
        /// Resource.When as a collection named "Event.When" that holds only the new condition's
        /// resource, or sets it to null when there is no condition or the condition has no
        /// resource.
        /// </summary>
        public IResourceViewModel<galnelio.hub.condition.Condition>? When
        {
            get { return _when; }
            set
            {
                if (_when != value)
                {
                    if (_when is not null)
                        Children.Remove(_when);

                    if (value is not null)
                    {
                        Children.Add(value);

                        Sort();

                        // Skipped while the application is opening, so condition nodes built
                        // during load do not take the tree selection.
                        if (!Shell.ApplicationService.IsAppOpening)
                            value.TreeIsSelected = true;
                    }

                    _when = value;

                    if (value?.Resource is not null)
                    {
                        Resource.When = new("Event.When")
                        {
                            value!.Resource
                        };
                    }
                    else
                        Resource.When = null;

                    DirtyNotifyOfPropertyChange(nameof(When));

                    // Re-evaluates Add When so it disables once a condition exists and enables
                    // after it is cleared; First throws if no item is named "When", so the
                    // constructor must add that item before assigning When.
                    TreeMenuItems.First(m => m?.Name == "When").RequeryCanExecute();
                }
            }
        }

        public EventOperationViewModel(EventOperation eventOperation) : base(eventOperation)
        {
            TreeMenuItems.Add(new TreeItemMenuViewModel
            {
                Name = "When",
                Label = "Add When",
                CanExecuteAction = () => When == null,
                ExecuteAction = AddWhen
            });

            // Only the first stored condition is wrapped; if the registry returns null, When stays
            // null and no display name is set.
            if (Resource.When is not null && Resource.When.Any())
            {
                When = ResourceRegistry<IResourceViewModel<galnelio.hub.condition.Condition>, galnelio.hub.condition.Condition>.Create(Resource.When.First());

                if (When is not null)
                    When.DisplayName = "When";
            }
        }

        protected override void OnInitializeViewModel()
        {
            base.OnInitializeViewModel();
        }
        protected override void OnUninitializeViewModel()
        {
            base.OnUninitializeViewModel();
        }
        protected override void OnChildrenChanged(System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // When the removed items include the When node, When is reset to null, which also sets
            // Resource.When to null and re-enables Add When.
            if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Remove)
            {
                foreach (var child in e.OldItems!)
                {
                    if (child == When)
                        When = null;
                }
            }
            base.OnChildrenChanged(e);
        }
        private void AddWhen()
        {
            var conditionList = new ConditionPromptViewModel(this);

            Shell.ShowInput("New Condition", "Select a new condition:", "The condition type is required.", null, conditionList);
            if (conditionList.Accepted)
            {
                // The prompt's selected type creates the condition view model, which is labelled
                // "When" before assignment so the tree shows that name.
                var newCondition = (IResourceViewModel<galnelio.hub.condition.Condition>)conditionList.SelectedType!.Create();
                newCondition.DisplayName = "When";
                When = newCondition;
            }
        }

        ViewModel ICloneableViewModel.Clone(ViewModel parent)
        {
            return new EventOperationViewModel(new EventOperation(Resource));
        }
    }
}
