/*
 * Shows a workflow step definition as a tree node with three child collections: roles, groups and
 * events. Each collection is bound to the matching list on the step and has its own "Add ..." menu
 * item. Name and Label write through to the step and mark it dirty only when the value changes,
 * and Name throws if the application service rejects the new value. Label is hidden from the plain
 * property grid and is edited instead through a label editor in the General group, which lists the
 * app's labels and can create a new one. Each Add method asks for a name checked by the
 * application service and adds a child only when it gets back a non-empty string.
 */
using alnevan.resourcebuilder.kBuilder.Core;
using System;
using System.Windows;
using alnevan.resourcebuilder.kBuilder.Project.App.Role;
using alnevan.galnelio.workflow;
using alnevan.resourcebuilder.kBuilder.Project.App.WorkflowDef.WorkflowStep.WorkflowEvent;
using System.Xml.Serialization;
using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.galnelio.app;
using alnevan.resourcebuilder.kBuilder.Project.App.WorkflowDef.WorkflowActivity;
using System.ComponentModel;
using alnevan.resourcebuilder.kBuilder.Inspectors;
using Gemini.Modules.Inspector;
using alnevan.resourcebuilder.kBuilder.Converters;
using System.Collections.Generic;
using alnevan.resourcebuilder.kBuilder.Project.App.Group;

namespace alnevan.resourcebuilder.kBuilder.Project.App.WorkflowDef.WorkflowStep
{
    public class WorkflowStepViewModel : InheritedViewModel<WorkflowStepDef>, ICloneableViewModel
    {
        public override Uri IconSource
        {
            get { return IsLocal ? ImageSourceHelper.GetResource("WorkflowStep.png") : ImageSourceHelper.GetResource("WorkflowStep.png"); }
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
                // An unchanged value is a no-op. An invalid name throws before Resource.Name or
                // DisplayName is touched.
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
        /// Browsable(false) keeps Label off the default grid. It is shown only through the
        /// LabelEditorViewModel registered in CreateInspectableObjectBuilder.
        /// </summary>
        [Browsable(false)]
        public string Label
        {
            get { return Resource.Label; }
            set
            {
                if (Resource.Label != value)
                {
                    Resource.Label = value;
                    DirtyNotifyOfPropertyChange(nameof(Label));
                }
            }
        }


        public CollectionViewModel<RoleViewModel> Roles { get; private set; }
        public CollectionViewModel<GroupViewModel> Groups { get; private set; }
        public CollectionViewModel<WorkflowEventViewModel> Events { get; private set; }

        public WorkflowStepViewModel(WorkflowStepDef workflowStep)
            : base(workflowStep)
        {
            // Roles, Groups and Events are added to Children in that order. Each wraps its own
            // list on the step through a factory lambda.
            Roles = new ResourceCollectionViewModel<RoleViewModel, AppRole>("Role.png", Resource.Roles, r => new RoleViewModel(r))
            {
                DisplayName = "Roles"
            };
            Roles.TreeMenuItems.Add(new TreeItemMenuViewModel()
            {
                Label = "Add Role...",
                ExecuteAction = AddRole
            });
            Children.Add(Roles);

            Groups = new ResourceCollectionViewModel<GroupViewModel, alnevan.galnelio.group.Group>("Group.png", Resource.Groups, g => new GroupViewModel(g))
            {
                DisplayName = "Groups"
            };
            Groups.TreeMenuItems.Add(new TreeItemMenuViewModel()
            {
                Label = "Add Group...",
                ExecuteAction = AddGroup
            });
            Children.Add(Groups);

            Events = new ResourceCollectionViewModel<WorkflowEventViewModel, alnevan.galnelio.workflow.WorkflowEvent>("Event.png", Resource.Events, e => new WorkflowEventViewModel(e))
            {
                DisplayName = "Events"
            };
            Events.TreeMenuItems.Add(new TreeItemMenuViewModel()
            {
                Label = "Add Event...",
                ExecuteAction = AddEvent
            });
            Children.Add(Events);

            // Here the Remove item is added in the constructor rather than in
            // OnInitializeViewModel. Its lambdas still read ParentViewModel only when they run.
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
            // The label list is supplied through a lambda, so App.LabelList is read again each
            // time the editor asks for it. The add action calls App.AddLabel with a callback that
            // assigns the new label through the Label setter, so change detection and dirty
            // marking still apply. CultureLabelConverter is handed to the editor for showing the
            // value.
            return base.CreateInspectableObjectBuilder()
                .WithCollapsibleGroup(GeneralCategory, g => g
                    .WithEditor(this, s => s.Label, new LabelEditorViewModel<IEnumerable<string>>(App, App, () => App.LabelList,
                        () =>
                        {
                            App.AddLabel((l) => { Label = l; }, true);
                        },new CultureLabelConverter())));
        }

        private void AddRole()
        {
            // The validator passed to ShowInput uses the same IsValidName check as the Name
            // setter. A null or empty result adds nothing.
            string name = Shell.ShowInput("New Role", "Enter a name for the role:",
                "The name of the role is invalid.",
                (n) => Shell.ApplicationService.IsValidName(n));

            if (!string.IsNullOrEmpty(name))
            {
                Roles.Children.Add(new RoleViewModel(new AppRole { Name = name }));
            }
        }

        private void AddGroup()
        {
            string name = Shell.ShowInput("New Group", "Enter a name for the group:",
          "The name of the group is invalid.",
          (n) => Shell.ApplicationService.IsValidName(n));

            if (!string.IsNullOrEmpty(name))
            {
                // The new group gets only its Name; it is added through the Groups collection view
                // model.
                Groups.Children.Add(new GroupViewModel(new alnevan.galnelio.group.Group { Name = name }));
            }
        }

        private void AddEvent()
        {
            string name = Shell.ShowInput("New Event", "Enter a name for the event:",
          "The name of the event is invalid.",
          (n) => Shell.ApplicationService.IsValidName(n));

            if (!string.IsNullOrEmpty(name))
            {
                // A new event starts with only a name, so its Type and activity list keep
                // WorkflowEvent's defaults.
                Events.Children.Add(new WorkflowEventViewModel(new alnevan.galnelio.workflow.WorkflowEvent { Name = name }));
            }
        }

        ViewModel ICloneableViewModel.Clone(ViewModel parent)
        {
            // The copy uses WorkflowStepDef's two-argument constructor from the current resource.
            // The parent argument is not used.
            return new WorkflowStepViewModel(new WorkflowStepDef(Resource, false));
        }
    }
}
