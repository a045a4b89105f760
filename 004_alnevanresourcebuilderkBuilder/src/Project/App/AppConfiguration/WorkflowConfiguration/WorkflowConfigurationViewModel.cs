/*
 * Shows an app's workflow settings in the editor tree: a default workflow name plus a collection
 * of per-entity default workflows. The collection wraps Resource.DefaultEntityDefWorkflows, and
 * its menu adds empty entries.
 */
using alnevan.galnelio.configuration;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.resourcebuilder.kBuilder.Inspectors;
using alnevan.resourcebuilder.kBuilder.Project.App.AppConfiguration.WorkflowConfiguration.DefaultEntityDefWorkflow;
using System;
using System.ComponentModel;

namespace alnevan.resourcebuilder.kBuilder.Project.App.AppConfiguration.WorkflowConfiguration
{
    public class WorkflowConfigurationViewModel : ResourceViewModel<alnevan.galnelio.configuration.WorkflowConfiguration>
    {
        /// <summary>
        /// The node's caption is fixed. The setter discards assignments, and ReadOnly keeps the
        /// name from being edited.
        /// </summary>
        [ReadOnly(true)]
        public override string Name
        {
            get { return "Workflow Configuration"; }
            set { }
        }

        public override Uri IconSource
        {
            get
            {
                return ImageSourceHelper.GetResource("Workflow.png");
            }
        }

        public override bool CanOpen => false;

        [DisplayName("Default Workflow")]
        public string DefaultWorkflow
        {
            get => this.Resource.DefaultWorkflow;
            set
            {
                if (this.Resource.DefaultWorkflow != value)
                {
                    this.Resource.DefaultWorkflow = value;
                    this.DirtyNotifyOfPropertyChange(nameof(this.DefaultWorkflow));
                }
            }
        }

        public CollectionViewModel<DefaultEntityDefWorkflowViewModel> DefaultEntityDefWorkflows { get; private set; }

        public WorkflowConfigurationViewModel(alnevan.galnelio.configuration.WorkflowConfiguration workflowConfiguration) :
            base(workflowConfiguration)
        {
            // The collection is built over the resource's own DefaultEntityDefWorkflows list, with
            // a factory that wraps each entry in a DefaultEntityDefWorkflowViewModel. It is then
            // placed in Children so it shows beneath this node.
            this.DefaultEntityDefWorkflows = new ResourceCollectionViewModel<DefaultEntityDefWorkflowViewModel, alnevan.galnelio.configuration.DefaultEntityDefWorkflow>(
                "DefaultEntityDefWorkflow.png",
                Resource.DefaultEntityDefWorkflows,
                w => new DefaultEntityDefWorkflowViewModel(w))
            {
                DisplayName = "Default Entity Definition Workflows"
            };
            this.DefaultEntityDefWorkflows.TreeMenuItems.Add(new TreeItemMenuViewModel
            {
                Label = "Add Default Entity Definition Workflow...",
                ExecuteAction = AddDefaultEntityDefWorkflow
            });
            this.Children.Add(this.DefaultEntityDefWorkflows);
        }

        protected override void OnInitializeViewModel()
        {
            base.OnInitializeViewModel();
        }

        protected override void OnUninitializeViewModel()
        {
            base.OnUninitializeViewModel();
        }

        /// <summary>
        /// Adds a view model over a new, empty DefaultEntityDefWorkflow to the collection's
        /// Children. Its entity and workflow names start unset and are filled in through the
        /// inspector.
        /// </summary>
        private void AddDefaultEntityDefWorkflow()
        {
            this.DefaultEntityDefWorkflows.Children.Add(
                new DefaultEntityDefWorkflowViewModel(new alnevan.galnelio.configuration.DefaultEntityDefWorkflow()));
        }
    }
}
