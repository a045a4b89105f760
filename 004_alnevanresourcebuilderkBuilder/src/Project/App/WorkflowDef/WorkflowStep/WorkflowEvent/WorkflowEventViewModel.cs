/*
 * Shows a workflow event as a node in the project tree, exposing its name and event type for
 * editing and listing its activities as a child collection. The Name and Type setters write
 * straight to the wrapped event and raise a dirty change notice only when the value actually
 * differs. The constructor builds the activities collection over Resource.Activities and gives it
 * an "Add Activity..." menu item that runs AddWorkflowActivity. OnInitializeViewModel adds the
 * node's own Remove menu item, which acts through the parent view model.
 */
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Project.App.WorkflowDef.WorkflowActivity;
using System;
using System.Windows;
using System.Xml.Serialization;
using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.galnelio.workflow;
using alnevan.galnelio.workflow.activity;
using System.ComponentModel;
using alnevan.resourcebuilder.kBuilder.Inspectors;
using Gemini.Modules.Inspector;

namespace alnevan.resourcebuilder.kBuilder.Project.App.WorkflowDef.WorkflowStep.WorkflowEvent
{
    public class WorkflowEventViewModel : ResourceViewModel<alnevan.galnelio.workflow.WorkflowEvent>, ICloneableViewModel
    {
        public override Uri IconSource
        {
            get { return ImageSourceHelper.GetResource("Event.png"); }
        }

        public override bool CanOpen
        {
            get { return false; }
        }

        public override string Name
        {
            get { return Resource.Name; }
            set
            {
                // Assigning the current name again does nothing: it skips validation and does not
                // mark the resource dirty. An invalid new name throws before any write, so
                // Resource.Name and DisplayName stay as they were.
                if (Resource.Name != value)
                {
                    if (!Shell.ApplicationService.IsValidName(value))
                        throw new Exception("Invalid Name");

                    Resource.Name = value;
                    // DisplayName is updated along with the resource name so the tree label
                    // follows a rename.
                    DisplayName = value;
                    DirtyNotifyOfPropertyChange(nameof(Name));
                }
            }
        }

        public WorkflowEventType Type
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

        public CollectionViewModel<WorkflowActivityViewModel> WorkflowActivities { get; private set; }

        public WorkflowEventViewModel(alnevan.galnelio.workflow.WorkflowEvent workflowEvent)
            : base(workflowEvent)
        {
            // The factory lambda builds one WorkflowActivityViewModel per Activity in the event's
            // list. Sorting is turned off for this collection.
            WorkflowActivities = new ResourceCollectionViewModel<WorkflowActivityViewModel, alnevan.galnelio.workflow.activity.Activity>("WorkflowActivity.png", Resource.Activities, a => new WorkflowActivityViewModel(a))
            {
                DisplayName = "Activities",
                IsSortedCollection = false
            };
            WorkflowActivities.TreeMenuItems.Add(new TreeItemMenuViewModel()
            {
                Label = "Add Activity...",
                ExecuteAction = AddWorkflowActivity
            });
            Children.Add(WorkflowActivities);
        }

        protected override void OnInitializeViewModel()
        {
            // Both lambdas read ParentViewModel each time they run, so they act on whatever parent
            // holds this node at that moment.
            TreeMenuItems.Add(new TreeItemMenuViewModel
            {
                Name = "Remove",
                Label = "Remove",
                CanExecuteAction = () => ParentViewModel.CanRemoveChild(this),
                ExecuteAction = () => ParentViewModel.Children.Remove(this)
            });

            base.OnInitializeViewModel();
        }

        protected override void OnUninitializeViewModel()
        {

            base.OnUninitializeViewModel();
        }

        protected override InspectableObjectBuilder CreateInspectableObjectBuilder()
        {
            return base.CreateInspectableObjectBuilder();
        }

        private void AddWorkflowActivity()
        {
            WorkflowActivityPromptViewModel prompt = new WorkflowActivityPromptViewModel();
            // The validator argument is null and the return value is ignored. The outcome is read
            // afterwards from prompt.Accepted and prompt.SelectedActivityType.
            Shell.ShowInput("New Activity", "Select a new activity type:",
                "The activity type is required.",

              null,prompt);


            if(prompt.Accepted)
            {
                // Only ActivityType is set on the new Activity; its other members keep their
                // default values.
                WorkflowActivities.Children.Add(new WorkflowActivityViewModel(new alnevan.galnelio.workflow.activity.Activity{ActivityType=prompt.SelectedActivityType}));
            }
        }

        ViewModel ICloneableViewModel.Clone(ViewModel parent)
        {
            // The copy is built with WorkflowEvent's two-argument constructor from the current
            // resource. The parent argument is not passed on to it.
            return new WorkflowEventViewModel(new alnevan.galnelio.workflow.WorkflowEvent(Resource, false));
        }
    }
}
