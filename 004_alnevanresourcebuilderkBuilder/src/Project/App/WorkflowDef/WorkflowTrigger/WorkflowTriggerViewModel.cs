/*
 * Shows a workflow trigger as a tree node and edits its fields. Name, workflow name, step name and
 * the not-met message appear as plain grid properties. Entity def name, trigger type and trigger
 * action are hidden from the default grid and edited instead through editors added to the General
 * group: a combo box over App.EntityDefList and two enum-flags editors. The trigger's conditions
 * are listed as the unsorted "Where" child collection bound to Resource.Where, and AddWhere
 * appends a new named Conditional. Every setter writes straight to the wrapped trigger and marks
 * it dirty only when the value differs; Name additionally throws when the application service
 * rejects it.
 */
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Project.App.Shared.Conditional;
using System;
using System.Collections.Generic;
using System.Windows;
using alnevan.galnelio.configuration;
using System.ComponentModel;
using System.Xml.Serialization;
using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.galnelio.condition;
using alnevan.resourcebuilder.kBuilder.Inspectors;
using Gemini.Modules.Inspector;
using alnevan.resourcebuilder.kBuilder.Converters;

namespace alnevan.resourcebuilder.kBuilder.Project.App.WorkflowDef.WorkflowTrigger
{
    public class WorkflowTriggerViewModel : ResourceViewModel<alnevan.galnelio.configuration.WorkflowTrigger>, ICloneableViewModel
    {
        public override Uri IconSource
        {
            get { return ImageSourceHelper.GetResource("WorkflowTrigger.png"); }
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
                // Reassigning the same name does nothing. An invalid name throws before
                // Resource.Name or DisplayName changes.
                if (Resource.Name != value)
                {
                    if (!Shell.ApplicationService.IsValidName(value))
                        throw new Exception("Invalid Name");

                    Resource.Name = value;
                    DisplayName = value;
                    DirtyNotifyOfPropertyChange(nameof(Name));
                }
            }
        }

        /// <summary>
        /// The DisplayName attribute sets the grid caption. The setter stores any string and does
        /// no check against existing workflows.
        /// </summary>
        [DisplayName("Workflow Name")]
        public string WorkflowName
        {
            get { return Resource.WorkflowName; }
            set
            {
                if (Resource.WorkflowName != value)
                {
                    Resource.WorkflowName = value;
                    DirtyNotifyOfPropertyChange(nameof(WorkflowName));
                }
            }
        }

        /// <summary>
        /// Like WorkflowName, this is a free-text reference: the setter accepts any string and only
        /// records the change.
        /// </summary>
        [DisplayName("Workflow Step Name")]
        public string WorkflowStepName
        {
            get { return Resource.WorkflowStepName; }
            set
            {
                if (Resource.WorkflowStepName != value)
                {
                    Resource.WorkflowStepName = value;
                    DirtyNotifyOfPropertyChange(nameof(WorkflowStepName));
                }
            }
        }

        /// <summary>
        /// Browsable(false) keeps this property off the default grid, so it is edited only through
        /// the combo box added in CreateInspectableObjectBuilder.
        /// </summary>
        [Browsable(false)]
        [DisplayName("Entity Def Name")]
        public string EntityDefName
        {
            get { return Resource.EntityDefName; }
            set
            {
                if (Resource.EntityDefName != value)
                {
                    Resource.EntityDefName = value;
                    DirtyNotifyOfPropertyChange(nameof(EntityDefName));
                }
            }
        }

        /// <summary>
        /// This is compared with != as a whole enum value, so a change to any single flag counts as
        /// a change and marks the trigger dirty.
        /// </summary>
        [Browsable(false)]
        [DisplayName("Trigger Type")]
        public TriggerType TriggerType
        {
            get { return Resource.TriggerType; }
            set
            {
                if (Resource.TriggerType != value)
                {
                    Resource.TriggerType = value;
                    DirtyNotifyOfPropertyChange(nameof(TriggerType));
                }
            }
        }

        /// <summary>
        /// Like TriggerType, this is hidden from the default grid and edited through an
        /// EnumFlagsEditorViewModel over TriggerActionType.
        /// </summary>
        [Browsable(false)]
        [DisplayName("Trigger Action")]
        public TriggerActionType TriggerAction
        {
            get { return Resource.TriggerAction; }
            set
            {
                if (Resource.TriggerAction != value)
                {
                    Resource.TriggerAction = value;
                    DirtyNotifyOfPropertyChange(nameof(TriggerAction));
                }
            }
        }

        /// <summary>
        /// Plain text with no validation; an empty or null message is stored as given.
        /// </summary>
        [DisplayName("Not Met Message")]
        public string NotMetMessage
        {
            get { return Resource.NotMetMessage; }
            set
            {
                if (Resource.NotMetMessage != value)
                {
                    Resource.NotMetMessage = value;
                    DirtyNotifyOfPropertyChange(nameof(NotMetMessage));
                }
            }
        }

        public CollectionViewModel<ConditionalViewModel> Where { get; private set; }

        public WorkflowTriggerViewModel(alnevan.galnelio.configuration.WorkflowTrigger workflowTrigger)
            : base(workflowTrigger)
        {
            // Sorting is turned off for the conditions, and each Conditional in Resource.Where is
            // wrapped by a ConditionalViewModel.
            Where = new ResourceCollectionViewModel<ConditionalViewModel, alnevan.galnelio.condition.Conditional>("Conditional.png", Resource.Where, c => new ConditionalViewModel(c))
            {
                DisplayName = "Where",
                IsSortedCollection = false
            };
            Where.TreeMenuItems.Add(new TreeItemMenuViewModel()
            {
                Label = "Add Where...",
                ExecuteAction=AddWhere
            });
            Children.Add(Where);

            // The Remove item's lambdas read ParentViewModel when they run, so they act on the
            // node's current parent.
            TreeMenuItems.Add(new TreeItemMenuViewModel
            {
                Name = "Remove",
                Label = "Remove",
                CanExecuteAction = () => ParentViewModel.CanRemoveChild(this),
                ExecuteAction = () => ParentViewModel.Children.Remove(this)
            });
        }

        protected override void OnInitializeViewModel()
        {
           base.OnInitializeViewModel();
        }

        protected override void OnUninitializeViewModel()
        {
            base.OnUninitializeViewModel();
        }

        protected override InspectableObjectBuilder CreateInspectableObjectBuilder()
        {
            // All three custom editors go in the same collapsible General group after the base
            // builder's own entries. The entity list is read through a lambda, so each time the
            // combo box asks, it gets the current App.EntityDefList.
            return base.CreateInspectableObjectBuilder()
                .WithCollapsibleGroup(GeneralCategory, g => g
                    .WithEditor(this, a => a.EntityDefName, new ComboBoxEditorViewModel<string, IEnumerable<string>>(App, () => App.EntityDefList))
                    .WithEditor(this, a => a.TriggerType, new EnumFlagsEditorViewModel<TriggerType>())
                    .WithEditor(this, a => a.TriggerAction, new EnumFlagsEditorViewModel<TriggerActionType>()));
        }

        private void AddWhere()
        {
            // The name is checked with IsValidName inside the prompt. A null or empty result adds
            // no condition.
            string name = Shell.ShowInput("New Where", "Enter a name for the where:",
                "The name of the where is invalid.",
                (n) => Shell.ApplicationService.IsValidName(n));

            if (!string.IsNullOrEmpty(name))
            {
                // The new Conditional gets only its Name and is added through the Where collection
                // view model.
                Where.Children.Add(new ConditionalViewModel(new alnevan.galnelio.condition.Conditional { Name = name }));
            }
        }

        ViewModel ICloneableViewModel.Clone(ViewModel parent)
        {
            // Unlike the step and event copies, this one uses WorkflowTrigger's single-argument
            // constructor. The parent argument is not used.
            return new WorkflowTriggerViewModel(new alnevan.galnelio.configuration.WorkflowTrigger(Resource));
        }
    }
}
