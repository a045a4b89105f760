/*
 * Wraps a workflow definition resource in a tree-node view model that can be edited. The scalar
 * properties read and write straight through to the wrapped resource. On a real change they raise
 * a dirty change notification. The constructor hangs fixed child nodes under this node for the
 * platform script, the workflow resources, and the actions, steps, step transitions and triggers.
 * Each of the four collections is built over the matching resource list, and its context menu gets
 * an "Add" item that runs one of the private Add methods. The inspector gets custom editors for
 * label, description and the two entity-definition fields, and cloning copies the resource without
 * keys into a new view model.
 */
using alnevan.galnelio.appresource;
using alnevan.galnelio.configuration;
using alnevan.galnelio.script;
using alnevan.galnelio.workflow;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Core.Dynamic;
using alnevan.resourcebuilder.kBuilder.Project.App.Shared.ScriptSettings;
using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.resourcebuilder.kBuilder.Project.App.WorkflowDef.WorkflowAction;
using alnevan.resourcebuilder.kBuilder.Project.App.WorkflowDef.WorkflowStep;
using alnevan.resourcebuilder.kBuilder.Project.App.WorkflowDef.WorkflowStepTransition;
using alnevan.resourcebuilder.kBuilder.Project.App.WorkflowDef.WorkflowTrigger;
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using alnevan.resourcebuilder.kBuilder.Converters;
using alnevan.resourcebuilder.kBuilder.Inspectors;
using Gemini.Modules.Inspector;
using Gemini.Modules.Inspector.Inspectors;

namespace alnevan.resourcebuilder.kBuilder.Project.App.WorkflowDef
{
    public class WorkflowDefViewModel : DynamicViewModel<alnevan.galnelio.workflow.WorkflowDef>, alnevan.resourcebuilder.kBuilder.Core.ICloneableViewModel
    {
        #region Properties

        /// <summary>
        /// The Name of The Resource.
        /// </summary>
        public override string Name
        {
            get => Resource.Name;
            set
            {
                // Comparing first makes assigning the current name a no-op: no validation, no
                // dirty mark and no notification. Validation runs before any write, so an invalid
                // name throws and leaves both Resource.Name and DisplayName as they were.
                if (Resource.Name != value)
                {
                    if (!Shell.ApplicationService.IsValidName(value))
                    {
                        throw new Exception("Invalid Name");
                    }
                    Resource.Name = value;
                    // Keeps the node's shown caption equal to the resource name, so a rename shows
                    // in the tree at once.
                    DisplayName = value;
                    DirtyNotifyOfPropertyChange(nameof(Name), ignoreValidation: true);
                }
            }
        }

        /// <summary>
        /// Description, Label, DocumentEntityDef and SourceEntityDef are all hidden from the
        /// default property listing. Each one instead gets its own editor in
        /// CreateInspectableObjectBuilder, so they still appear in the inspector's general group.
        /// </summary>
        [Browsable(false)]
        public string Description
        {
            get => Resource.Description;
            set
            {
                if (Resource.Description != value)
                {
                    Resource.Description = value;
                    DirtyNotifyOfPropertyChange(nameof(Description), ignoreValidation: true);
                }
            }
        }

        [Browsable(false)]
        public string Label
        {
            get => Resource.Label;
            set
            {
                if (Resource.Label != value)
                {
                    Resource.Label = value;
                    DirtyNotifyOfPropertyChange(nameof(Label), ignoreValidation: true);
                }
            }
        }

        [Browsable(false)]
        [DisplayName("Document Entity Definition")]
        public string DocumentEntityDef
        {
            get => Resource.DocumentEntityDef;
            set
            {
                if (Resource.DocumentEntityDef != value)
                {
                    Resource.DocumentEntityDef = value;
                    DirtyNotifyOfPropertyChange(nameof(DocumentEntityDef), ignoreValidation: true);
                }
            }
        }

        [Browsable(false)]
        [DisplayName("Source Entity Definition")]
        public string SourceEntityDef
        {
            get => Resource.SourceEntityDef;
            set
            {
                if (Resource.SourceEntityDef != value)
                {
                    Resource.SourceEntityDef = value;
                    DirtyNotifyOfPropertyChange(nameof(SourceEntityDef), ignoreValidation: true);
                }
            }
        }

        /// <summary>
        /// Follows the same change-guarded write-through pattern as the other setters, but has no
        /// Browsable attribute.
        /// </summary>
        public WorkflowKind Kind
        {
            get => Resource.Kind;
            set
            {
                if (Resource.Kind != value)
                {
                    Resource.Kind = value;
                    DirtyNotifyOfPropertyChange(nameof(Kind), ignoreValidation: true);
                }
            }
        }

        public override Uri IconSource => ImageSourceHelper.GetResource("Workflow.png");

        public WorkflowResourcesViewModel WorkflowResources { get; private set; }
        public CollectionViewModel<WorkflowActionViewModel> WorkflowActions { get; private set; }
        public CollectionViewModel<WorkflowStepViewModel> WorkflowSteps { get; private set; }
        public CollectionViewModel<WorkflowStepTransitionViewModel> WorkflowStepTransitions
        {
            get; private set;
        }
        public CollectionViewModel<WorkflowTriggerViewModel> WorkflowTriggers { get; private set; }

        public ScriptSettingsViewModel PlatformScript { get; private set; }

        public override bool CanOpen => false;

        #endregion Properties

        #region Constructors

        public WorkflowDefViewModel(alnevan.galnelio.workflow.WorkflowDef workflowDef) : base(workflowDef)
        {
            // Fills in a missing script on the passed-in resource before it is wrapped, so
            // PlatformScript is never null below. This changes the definition itself, so a
            // workflow loaded without a script gains one just by being shown.
            if (workflowDef.PlatformScript == null)
            {
                workflowDef.PlatformScript = new ScriptSettings(new ScriptSettings());
            }

            // CanRemove is false, so the script node is marked as not removable by the user,
            // unlike the collections' items.
            this.PlatformScript = new ScriptSettingsViewModel(workflowDef.PlatformScript)
            {
                DisplayName = "Platform Script",
                CanRemove = false
            };
            // Children are added in a fixed order that sets the tree order: platform script,
            // resources, actions, steps, step transitions, triggers.
            Children.Add(PlatformScript);

            WorkflowResources = new WorkflowResourcesViewModel(workflowDef.Resources);
            Children.Add(WorkflowResources);

            // The factory lambda wraps each item already in Resource.Actions in its own view
            // model. New actions come from AddWorkflowAction, which adds to this collection's
            // Children.
            WorkflowActions =
                new ResourceCollectionViewModel<WorkflowActionViewModel, alnevan.galnelio.workflow.WorkflowAction>("WorkflowAction.png", Resource.Actions,
                    a => new WorkflowActionViewModel(a))
                { DisplayName = "Actions" };
            this.WorkflowActions.TreeMenuItems.Add(new TreeItemMenuViewModel()
            {
                Label = "Add Action...",
                ExecuteAction = AddWorkflowAction
            });

            Children.Add(WorkflowActions);

            WorkflowSteps = new ResourceCollectionViewModel<WorkflowStepViewModel, WorkflowStepDef>("WorkflowStep.png", Resource.Steps,
                s => new WorkflowStepViewModel(s))
            { DisplayName = "Steps" };
            WorkflowSteps.TreeMenuItems.Add(new TreeItemMenuViewModel()
            {
                Label = "Add Step...",
                ExecuteAction = AddWorkflowStep
            });
            Children.Add(WorkflowSteps);

            // The "Add" item for transitions runs AddWorkflowStepTransition, which, unlike the
            // other three, asks for no name.
            WorkflowStepTransitions =
                new ResourceCollectionViewModel<WorkflowStepTransitionViewModel, alnevan.galnelio.workflow.WorkflowStepTransition>("WorkflowStepTransition.png", Resource.StepTransitions,
                    s => new WorkflowStepTransitionViewModel(s))
                { DisplayName = "Step Transitions" };
            WorkflowStepTransitions.TreeMenuItems.Add(new TreeItemMenuViewModel()
            {
                Label = "Add Step Transition...",
                ExecuteAction = AddWorkflowStepTransition
            });
            Children.Add(WorkflowStepTransitions);

            WorkflowTriggers =
                new ResourceCollectionViewModel<WorkflowTriggerViewModel, alnevan.galnelio.configuration.WorkflowTrigger>("WorkflowTrigger.png", Resource.WorkflowTriggers,
                    s => new WorkflowTriggerViewModel(s))
                { DisplayName = "Triggers" };
            WorkflowTriggers.TreeMenuItems.Add(new TreeItemMenuViewModel()
            {
                Label = "Add Trigger...",
                ExecuteAction = AddWorkflowTrigger
            });

            Children.Add(WorkflowTriggers);

            // Removal goes through the parent: CanRemoveChild decides whether the item is enabled,
            // and the parent's Children list drops this node. Both lambdas read ParentViewModel
            // when the menu is used, not when it is built.
            TreeMenuItems.Add(new TreeItemMenuViewModel()
            {
                Name = "Remove",
                Label = "Remove",
                CanExecuteAction = () => ParentViewModel.CanRemoveChild(this),
                ExecuteAction = () => ParentViewModel.Children.Remove(this)
            });
        }

        #endregion Constructors

        #region Overrides

        protected override void OnInitializeViewModel()
        {
            base.OnInitializeViewModel();
        }

        protected override void OnUninitializeViewModel()
        {
            base.OnUninitializeViewModel();
        }

        /// <summary>
        /// Extends the base inspector with a collapsible GeneralCategory group of four editors.
        /// Label and Description each get a label editor fed by App.LabelList; their add action
        /// calls App.AddLabel with a callback that assigns the new label through this class's
        /// setter, so dirty tracking still applies. The two entity-definition fields use combo
        /// boxes over App.EntityDefList with IncludeEmpty applied. Every list source is passed as a
        /// lambda, so it is read when the editor asks for it, not fixed when the builder runs.
        /// </summary>
        protected override InspectableObjectBuilder CreateInspectableObjectBuilder()
        {
            return base.CreateInspectableObjectBuilder().WithCollapsibleGroup(GeneralCategory, g =>
                g.WithEditor(this, e => e.Label, new LabelEditorViewModel<System.Collections.Generic.IEnumerable<string>>(App, App, () => App.LabelList, () => App.AddLabel(l => Label = l, true), new CultureLabelConverter()))
                 .WithEditor(this, e => e.Description, new LabelEditorViewModel<System.Collections.Generic.IEnumerable<string>>(App, App, () => App.LabelList, () => App.AddLabel(l => Description = l, true), new CultureLabelConverter()))
                 .WithEditor(this, a => a.DocumentEntityDef, new ComboBoxEditorViewModel<string, System.Collections.Generic.IEnumerable<string>>(App, () => App.EntityDefList).IncludeEmpty())
                 .WithEditor(this, a => a.SourceEntityDef, new ComboBoxEditorViewModel<string, System.Collections.Generic.IEnumerable<string>>(App, () => App.EntityDefList).IncludeEmpty())
                 );

        }

        #endregion Overrides

        #region Methods

        private void AddWorkflowAction()
        {
            // ShowInput is given Shell.ApplicationService.IsValidName as its validator, which is
            // the same rule the Name setter enforces.
            var name = Shell.ShowInput("New Action", "Enter a name for the action:", "The name of the action is invalid.", n => Shell.ApplicationService.IsValidName(n));
            // A null or empty return adds nothing. Otherwise the new action carries only its Name,
            // and every other field keeps its default.
            if (!string.IsNullOrEmpty(name))
            {
                var action = new alnevan.galnelio.workflow.WorkflowAction { Name = name };
                var actionVm = new WorkflowActionViewModel(action);
                this.WorkflowActions.Children.Add(actionVm);
            }
        }

        private void AddWorkflowStep()
        {
            // Same prompt-and-validate flow as AddWorkflowAction, checked against the same name
            // rule.
            var name = Shell.ShowInput("New Step", "Enter a name for the step:", "The name of the step is invalid.", n => Shell.ApplicationService.IsValidName(n));
            if (!string.IsNullOrEmpty(name))
            {
                // Only Name is set on the new step. A null or empty input creates no step at all.
                var step = new WorkflowStepDef { Name = name };
                var stepVm = new WorkflowStepViewModel(step);
                this.WorkflowSteps.Children.Add(stepVm);
            }
        }

        private void AddWorkflowStepTransition()
        {
            // A transition is created at once with every field at its default; nothing is asked
            // for and nothing is checked. Each use of the menu item adds one more blank
            // transition.
            var transition = new alnevan.galnelio.workflow.WorkflowStepTransition();
            var transitionVm = new WorkflowStepTransitionViewModel(transition);

            this.WorkflowStepTransitions.Children.Add(transitionVm);
        }

        private void AddWorkflowTrigger()
        {
            // Same flow as the other named adds: the name is checked by IsValidName, and a null or
            // empty result creates no trigger.
            var name = Shell.ShowInput("New Trigger", "Enter a name for the trigger:", "The name of the trigger is invalid.", n => Shell.ApplicationService.IsValidName(n));
            if (!string.IsNullOrEmpty(name))
            {
                var trigger = new alnevan.galnelio.configuration.WorkflowTrigger { Name = name };
                var triggerVm = new WorkflowTriggerViewModel(trigger);
                this.WorkflowTriggers.Children.Add(triggerVm);
            }
        }

        ViewModel? ICloneableViewModel.Clone(ViewModel parent)
        {
            // The copy is made with copyKeys false and gets a fresh view model tree; the parent
            // argument is not used here.
            return new WorkflowDefViewModel(new alnevan.galnelio.workflow.WorkflowDef(this.Resource, copyKeys: false));
        }

        #endregion Methods
    }
}
