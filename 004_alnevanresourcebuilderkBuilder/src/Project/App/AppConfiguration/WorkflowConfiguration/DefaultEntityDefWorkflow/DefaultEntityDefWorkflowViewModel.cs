/*
 * Edits one default-workflow entry, which pairs a workflow definition name and an action with an
 * entity definition. Each property writes straight through to the wrapped resource. The entity
 * definition is chosen from a combo box listing App.EntityDefList. A Remove menu item is added
 * once the view model has initialized.
 */
using alnevan.galnelio.configuration;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.resourcebuilder.kBuilder.Inspectors;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace alnevan.resourcebuilder.kBuilder.Project.App.AppConfiguration.WorkflowConfiguration.DefaultEntityDefWorkflow
{
    public class DefaultEntityDefWorkflowViewModel : ResourceViewModel<alnevan.galnelio.configuration.DefaultEntityDefWorkflow>
    {
        public override Uri IconSource
        {
            get
            {
                return ImageSourceHelper.GetResource("DefaultEntityDefWorkflow.png");
            }
        }

        /// <summary>
        /// The entry has no name of its own. Name always returns null and ignores assignments, and
        /// it is hidden from property browsing.
        /// </summary>
        [Browsable(false)]
        public override string Name
        {
            get { return null; }
            set { }
        }

        public override bool CanOpen => false;

        [DisplayName("Workflow Definition Name")]
        public string WorkflowDefName
        {
            get { return this.Resource.WorkflowDefName; }
            set
            {
                if (this.Resource.WorkflowDefName != value)
                {
                    this.Resource.WorkflowDefName = value;
                    this.DirtyNotifyOfPropertyChange(nameof(this.WorkflowDefName));
                }
            }
        }

        /// <summary>
        /// EntityDefName is hidden from plain browsing. It is edited instead through the combo box
        /// that CreateInspectableObjectBuilder adds.
        /// </summary>
        [Browsable(false)]
        [DisplayName("Entity Definition Name")]
        public string EntityDefName
        {
            get { return this.Resource.EntityDefName; }
            set
            {
                if (this.Resource.EntityDefName != value)
                {
                    this.Resource.EntityDefName = value;
                    this.DirtyNotifyOfPropertyChange(nameof(this.EntityDefName));
                }
            }
        }

        [DisplayName("Workflow Action To Execute")]
        public string WorkflowActionToExecute
        {
            get { return this.Resource.WorkflowActionToExecute; }
            set
            {
                if (this.Resource.WorkflowActionToExecute != value)
                {
                    this.Resource.WorkflowActionToExecute = value;
                    this.DirtyNotifyOfPropertyChange(nameof(this.WorkflowActionToExecute));
                }
            }
        }

        public DefaultEntityDefWorkflowViewModel(alnevan.galnelio.configuration.DefaultEntityDefWorkflow defaultEntityDefWorkflow) :
            base(defaultEntityDefWorkflow)
        {
        }

        /// <summary>
        /// The Remove item is added here, before the base initialization runs, rather than in the
        /// constructor. It removes the node from its parent only when the parent allows it.
        /// </summary>
        protected override void OnInitializedViewModel()
        {
            this.TreeMenuItems.Add(new TreeItemMenuViewModel
            {
                Name = "Remove",
                Label = "Remove",
                CanExecuteAction = () => ParentViewModel.CanRemoveChild(this),
                ExecuteAction = () => { ParentViewModel.Children.Remove(this); }
            });

            base.OnInitializedViewModel();
        }

        /// <summary>
        /// Adds the EntityDefName editor to the general group, with its choices read from
        /// App.EntityDefList.
        /// </summary>
        protected override Gemini.Modules.Inspector.InspectableObjectBuilder CreateInspectableObjectBuilder()
        {
            return base.CreateInspectableObjectBuilder()
                .WithCollapsibleGroup(GeneralCategory, g => g
                    .WithEditor(this,
                        a => a.EntityDefName,
                        new ComboBoxEditorViewModel<string, IEnumerable<string>>(this.App, () => this.App.EntityDefList)));
        }
    }
}
