/*
 * Wraps a workflow action resource for the editor tree. The name, close-task and recall setters
 * write through to the resource only when the value really changes, and then mark the view model
 * dirty. The constructor builds a child collection over the action's activities with an Add
 * Activity menu entry. OnInitializeViewModel attaches that collection together with a Remove
 * entry, and OnUninitializeViewModel detaches it. Adding an activity prompts for a type, and
 * cloning builds a fresh view model over a new action made from this one's resource.
 */
using alnevan.galnelio.workflow;
using alnevan.galnelio.workflow.activity;

using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.resourcebuilder.kBuilder.Properties;

using System;
using System.ComponentModel;

namespace alnevan.resourcebuilder.kBuilder.Project.App.WorkflowDef.WorkflowAction
{
    public class WorkflowActionViewModel : InheritedViewModel<galnelio.workflow.WorkflowAction>, ICloneableViewModel
    {
        #region Constructor(s)

        public WorkflowActionViewModel(galnelio.workflow.WorkflowAction workflowAction) : base(workflowAction)
        {
            // The collection wraps Resource.Activities and keeps the activities in their stored
            // order instead of sorting them. The factory turns each activity into its view model.
            WorkflowActivities = new ResourceCollectionViewModel<WorkflowActivity.WorkflowActivityViewModel, Activity>("WorkflowActivity.png", Resource.Activities, (a) => new WorkflowActivity.WorkflowActivityViewModel(a))
            {
                DisplayName = "Activities",
                IsSortedCollection = false
            };

            // The entry sits on the Activities node, not on the action node itself.
            WorkflowActivities.TreeMenuItems.Add(new TreeItemMenuViewModel() { Label = "Add Activity...", ExecuteAction = AddWorkflowActivity });
        }

        #endregion

        #region Properties

        #region Base Overrides
        
        public override Uri IconSource => ImageSourceHelper.GetResource("WorkflowAction.png");
        public override bool CanOpen => false;

        #endregion

        /// <summary>
        /// Gets or sets the name. 
        /// The <see cref="string" /> value.
        /// </summary>
        public override string Name
        {
            get => Resource.Name;
            set
            {
                // Assigning the current name does nothing, so no validation, rename or dirty flag
                // happens.
                if (Resource.Name != value)
                {
                    // An invalid name throws before anything is written, which leaves both the
                    // resource name and the display name unchanged.
                    if (!Shell.ApplicationService.IsValidName(value))
                    {
                        throw new Exception("Invalid Name");
                    }

                    Resource.Name = value;
                    // DisplayName is kept in step with the resource name, so the node label
                    // follows renames.
                    DisplayName = value;

                    DirtyNotifyOfPropertyChange();
                }
            }
        }

        /// <summary>
        /// Gets or sets the close task. 
        /// Close Task.
        /// </summary>
        [DisplayName("Close Task")]
        public bool? CloseTask
        {
            get => Resource.CloseTask.ToNullableBoolean();
            set
            {
                // The comparison is made in the resource's own boolean type, so a change counts
                // only if it still differs after conversion.
                if (Resource.CloseTask != value.ToBooleanType())
                {
                    Resource.CloseTask = value.ToBooleanType();

                    DirtyNotifyOfPropertyChange();
                }
            }
        }

        /// <summary>
        /// Gets or sets whether this action is a recall. 
        /// Is Recall.
        /// </summary>
        [DisplayName("Is Recall")]
        public bool IsRecall
        {
            get => Resource.IsRecall;
            set
            {
                if (Resource.IsRecall != value)
                {
                    Resource.IsRecall = value;

                    DirtyNotifyOfPropertyChange();
                }
            }
        }

        /// <summary>
        /// Gets the workflow activities. 
        /// The activities of this action.
        /// </summary>
        public CollectionViewModel<WorkflowActivity.WorkflowActivityViewModel> WorkflowActivities { get; private set; }

        #endregion

        #region Base Members

        /// <summary>
        /// Called when [initialize view model].
        /// </summary>
        protected override void OnInitializeViewModel()
        {
            // Both lambdas read ParentViewModel when they run. Remove first asks the parent
            // whether removal is allowed, then deletes this view model from the parent's children.
            TreeMenuItems.Add(new TreeItemMenuViewModel() { Name = "Remove", Label = "Remove", CanExecuteAction = () => ParentViewModel.CanRemoveChild(this), ExecuteAction = () => ParentViewModel.Children.Remove(this) });
            // The activities node is attached here, tied to the initialized lifetime, and
            // OnUninitializeViewModel removes it again.
            Children.Add(WorkflowActivities);

            base.OnInitializeViewModel();
        }

        /// <summary>
        /// Called when [uninitialize view model].
        /// </summary>
        protected override void OnUninitializeViewModel()
        {
            Children.Remove(WorkflowActivities);
            base.OnUninitializeViewModel();
        }

        #endregion

        #region Base Overrides

        protected override void Extend()
        {
            base.Extend();
        }

        #endregion

        /// <summary>
        /// Add a new workflow activity
        /// </summary>
        private void AddWorkflowActivity()
        {
            WorkflowActivity.WorkflowActivityPromptViewModel workflowActivityPromptViewModel = new WorkflowActivity.WorkflowActivityPromptViewModel();
            // Accepted is read right after ShowInput returns, so the prompt is treated as finished
            // once the call comes back.
            Shell.ShowInput("New Activity", "Select a new activity type:", "The activity type is required.", null, workflowActivityPromptViewModel);
            if (workflowActivityPromptViewModel.Accepted)
            {
                // The new activity carries only the chosen type. Because the collection is
                // unsorted, it goes after the existing activities.
                WorkflowActivities.Children.Add(new WorkflowActivity.WorkflowActivityViewModel(new Activity() { ActivityType = workflowActivityPromptViewModel.SelectedActivityType }));
            }
        }

        #region ICloneableViewModel implementation

        ViewModel ICloneableViewModel.Clone(ViewModel parent)
        {
            // The parent argument is not used. The copy gets its own activity collection and Add
            // Activity entry from the constructor.
            return new WorkflowActionViewModel(new galnelio.workflow.WorkflowAction(Resource, false));
        }

        #endregion
    }
}
