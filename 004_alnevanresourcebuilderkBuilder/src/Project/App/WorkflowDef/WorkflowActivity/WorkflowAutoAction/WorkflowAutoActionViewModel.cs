/*
 * Wraps a WorkflowAutoAction resource for the tree and inspector, with write-through setters for
 * Name, Action and Mode that raise DirtyNotifyOfPropertyChange only on a real change. The When
 * conditions become a child collection view model that is built once in the constructor over
 * Resource.When and carries an "Add When..." menu item. Initialization attaches that collection to
 * Children, and AddWhen prompts for a name and appends a new ConditionalViewModel to it.
 */
using alnevan.galnelio.workflow;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.resourcebuilder.kBuilder.Project.App.Shared.Conditional;
using System;

namespace alnevan.resourcebuilder.kBuilder.Project.App.WorkflowDef.WorkflowActivity.WorkflowAutoAction
{
    public class WorkflowAutoActionViewModel : ResourceViewModel<alnevan.galnelio.workflow.WorkflowAutoAction>
    {
        public override Uri IconSource => ImageSourceHelper.GetResource("WorkflowAutoAction.png");

        public override bool CanOpen => false;

        public override string Name
        {
            get { return Resource.Name; }
            set
            {
                if (Resource.Name != value)
                {
                    // Validation runs before assignment, so an invalid name throws and the
                    // resource keeps its old name. Unlike the activity view model, no DisplayName
                    // is set here.
                    if (!ViewModel.Shell.ApplicationService.IsValidName(value))
                        throw new Exception("Invalid Name");

                    Resource.Name = value;
                    DirtyNotifyOfPropertyChange(nameof(Name));
                }
            }
        }

        public string Action
        {
            get { return Resource.Action; }
            set
            {
                if (Resource.Action != value)
                {
                    Resource.Action = value;
                    DirtyNotifyOfPropertyChange(nameof(Action));
                }
            }
        }

        public WorkflowAutoActionMode Mode
        {
            get { return Resource.Mode; }
            set
            {
                if (Resource.Mode != value)
                {
                    Resource.Mode = value;
                    DirtyNotifyOfPropertyChange(nameof(Mode));
                }
            }
        }

        public CollectionViewModel<ConditionalViewModel> When { get; private set; }

        public WorkflowAutoActionViewModel(alnevan.galnelio.workflow.WorkflowAutoAction workflowAutoAction) : base(workflowAutoAction)
        {
            // The factory lambda wraps each Conditional from Resource.When in its own
            // ConditionalViewModel.
            When = new ResourceCollectionViewModel<ConditionalViewModel, alnevan.galnelio.condition.Conditional>("Conditional.png", Resource.When, c => new ConditionalViewModel(c))
            {
                DisplayName = "When",
                IsSortedCollection = false
            };

            When.TreeMenuItems.Add(new TreeItemMenuViewModel()
            {
                Label = "Add When...",
                ExecuteAction = AddWhen
            });
        }

        protected override void OnInitializeViewModel()
        {
            // When is built in the constructor but enters the tree only here, once initialization
            // runs.
            Children.Add(When);
            
            base.OnInitializeViewModel();
        }

        protected override void OnUninitializeViewModel()
        {
            base.OnUninitializeViewModel();
        }

        private void AddWhen()
        {
            // The prompt rejects names that fail IsValidName. A null or empty result adds nothing,
            // and any other result becomes the new Conditional's Name.
            var result = ViewModel.Shell.ShowInput("New When", "Enter a name for the when:", "The name of the when is invalid.", n => ViewModel.Shell.ApplicationService.IsValidName(n));
            if (!string.IsNullOrEmpty(result))
            {
                When.Children.Add(new ConditionalViewModel(new alnevan.galnelio.condition.Conditional() { Name = result }));
            }
        }
    }
}
