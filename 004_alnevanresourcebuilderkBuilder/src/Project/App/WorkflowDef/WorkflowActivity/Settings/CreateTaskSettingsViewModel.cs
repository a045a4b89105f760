/*
 * Exposes the settings of a create-task workflow activity to the editor. Scalar properties pass
 * through to the wrapped Resource, and each setter ignores unchanged values and otherwise writes
 * and calls DirtyNotifyOfPropertyChange. Name also rejects invalid names, and two nullable
 * booleans are converted to and from the resource's own type. The constructor builds tree
 * collections for notifications, conditions and auto actions, whose add-menu items call the
 * private Add methods. OnInitializeViewModel hangs all three under ParentViewModel, and
 * AddPropertyEditors lists the inspector editors.
 */
using Gemini.Modules.Inspector;
using Gemini.Modules.Inspector.Inspectors;
using alnevan.galnelio.workflow;
using alnevan.galnelio.workflow.activity;
using alnevan.galnelio.task.notification;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Inspectors;
using alnevan.resourcebuilder.kBuilder.Project.App.Shared.Conditional;
using alnevan.resourcebuilder.kBuilder.Project.App.WorkflowDef.WorkflowActivity.Settings.Notification;
using alnevan.resourcebuilder.kBuilder.Project.App.WorkflowDef.WorkflowActivity.WorkflowAutoAction;
using System;
using System.ComponentModel;
using alnevan.galnelio.condition;
using alnevan.resourcebuilder.kBuilder.Helpers;

namespace alnevan.resourcebuilder.kBuilder.Project.App.WorkflowDef.WorkflowActivity.Settings
{
    public class CreateTaskSettingsViewModel : SettingsViewModel<CreateTaskActivitySettings>
    {
        public override string Name
        {
            get { return Resource.Name; }
            set
            {
                if (Resource.Name != value)
                {
                    // Validation runs only for a changed value, and an invalid one throws before
                    // the resource is touched, so the old name stays in place.
                    if (!Shell.ApplicationService.IsValidName(value)) { throw new Exception("Invalid Name"); }
                    Resource.Name = value;
                    DirtyNotifyOfPropertyChange(nameof(Name));
                }
            }
        }

        [DisplayName("Owner Role")]
        public string OwnerRole
        {
            get { return Resource.OwnerRole; }
            set
            {
                if (Resource.OwnerRole != value)
                {
                    Resource.OwnerRole = value;
                    DirtyNotifyOfPropertyChange(nameof(OwnerRole));
                }
            }
        }

        [DisplayName("Owner Group")]
        public string OwnerGroup
        {
            get { return Resource.OwnerGroup; }
            set
            {
                if (Resource.OwnerGroup != value)
                {
                    Resource.OwnerGroup = value;
                    DirtyNotifyOfPropertyChange(nameof(OwnerGroup));
                }
            }
        }

        [DisplayName("Participant Mode")]
        public WorkflowParticipantMode ParticipantMode
        {
            get { return Resource.ParticipantMode; }
            set
            {
                if (Resource.ParticipantMode != value)
                {
                    Resource.ParticipantMode = value;
                    DirtyNotifyOfPropertyChange(nameof(ParticipantMode));
                }
            }
        }

        public string Subject
        {
            get { return Resource.Subject; }
            set
            {
                if (Resource.Subject != value)
                {
                    Resource.Subject = value;
                    DirtyNotifyOfPropertyChange(nameof(Subject));
                }
            }
        }

        /// <summary>
        /// Only the Name of Resource.Step is exposed here; no other part of the step can be edited
        /// through this property.
        /// </summary>
        public string Step
        {
            // With no step object the property reads as null rather than failing.
            get { return Resource.Step?.Name; }
            set
            {
                // The setter creates an empty WorkflowStepDef before comparing, so any assignment
                // on settings without a step leaves one behind, even when the name then matches
                // and no change is reported.
                if (Resource.Step == null) { Resource.Step = new WorkflowStepDef(); }
                if (Resource.Step.Name != value)
                {
                    Resource.Step.Name = value;
                    DirtyNotifyOfPropertyChange(nameof(Step));
                }
            }
        }

        [DisplayName("Workflow Form")]
        public string WorkflowForm
        {
            get { return Resource.WorkflowForm; }
            set
            {
                if (Resource.WorkflowForm != value)
                {
                    Resource.WorkflowForm = value;
                    DirtyNotifyOfPropertyChange(nameof(WorkflowForm));
                }
            }
        }

        [DisplayName("Workflow Form Data")]
        public string WorkflowFormData
        {
            get { return Resource.WorkflowFormData; }
            set
            {
                if (Resource.WorkflowFormData != value)
                {
                    Resource.WorkflowFormData = value;
                    DirtyNotifyOfPropertyChange(nameof(WorkflowFormData));
                }
            }
        }

        [DisplayName("On Close Workflow Form")]
        public string OnCloseWorkflowForm
        {
            get { return Resource.OnCloseWorkflowForm; }
            set
            {
                if (Resource.OnCloseWorkflowForm != value)
                {
                    Resource.OnCloseWorkflowForm = value;
                    DirtyNotifyOfPropertyChange(nameof(OnCloseWorkflowForm));
                }
            }
        }

        [DisplayName("Entity Transform Name")]
        public string EntityTransformName
        {
            get { return Resource.EntityTransformName; }
            set
            {
                if (Resource.EntityTransformName != value)
                {
                    Resource.EntityTransformName = value;
                    DirtyNotifyOfPropertyChange(nameof(EntityTransformName));
                }
            }
        }

        [DisplayName("Notify Participants")]
        public bool NotifyParticipants
        {
            get { return Resource.NotifyParticipants; }
            set
            {
                if (Resource.NotifyParticipants != value)
                {
                    Resource.NotifyParticipants = value;
                    DirtyNotifyOfPropertyChange(nameof(NotifyParticipants));
                }
            }
        }

        [DisplayName("Add Navigate Link To Notification")]
        public bool? AddNavigateLinkToNotification
        {
            // The resource stores this flag in its own type; ToNullableBoolean maps it to bool?
            // for the editor, and ToBooleanType maps it back.
            get { return Resource.AddNavigateLinkToNotification.ToNullableBoolean(); }
            set
            {
                // The comparison uses the converted incoming value, so a value that converts to
                // what is already stored raises nothing.
                if (Resource.AddNavigateLinkToNotification != value.ToBooleanType())
                {
                    Resource.AddNavigateLinkToNotification = value.ToBooleanType();
                    DirtyNotifyOfPropertyChange(nameof(AddNavigateLinkToNotification));
                }
            }
        }

        [DisplayName("Reassign Disabled")]
        public bool? ReassignDisabled
        {
            get { return Resource.ReassignDisabled.ToNullableBoolean(); }
            set
            {
                if (Resource.ReassignDisabled != value.ToBooleanType())
                {
                    Resource.ReassignDisabled = value.ToBooleanType();
                    DirtyNotifyOfPropertyChange(nameof(ReassignDisabled));
                }
            }
        }

        /// <summary>
        /// Notifications and AutoActions are built without setting IsSortedCollection, while
        /// Conditions sets it to false explicitly.
        /// </summary>
        public CollectionViewModel<TaskNotificationViewModel> Notifications { get; private set; }

        public CollectionViewModel<ConditionalViewModel> Conditions { get; private set; }

        public CollectionViewModel<WorkflowAutoActionViewModel> AutoActions { get; private set; }


        public CreateTaskSettingsViewModel(CreateTaskActivitySettings settings)
            : base(settings)
        {
            // An empty or null name is filled through the Name setter, so the default must pass
            // IsValidName and also goes through DirtyNotifyOfPropertyChange during construction.
            // If IsValidName rejected it, the constructor would throw.
            if (string.IsNullOrEmpty(Name)) { Name = "Create Task Settings"; }

            // Existing TaskNotification items are wrapped by the lambda; later ones come from
            // AddNotification.
            Notifications = new ResourceCollectionViewModel<TaskNotificationViewModel, TaskNotification>(
                "Notification.png",
                Resource.Notifications, n => new TaskNotificationViewModel(n))
            {
                DisplayName = "Notifications",
            };
            Notifications.TreeMenuItems.Add(new TreeItemMenuViewModel
            {
                Label = "Add Notification...",
                ExecuteAction = AddNotification
            });

            Conditions = new ResourceCollectionViewModel<ConditionalViewModel, Conditional>(
                "Conditional.png",
                Resource.Conditions, n => new ConditionalViewModel(n))
            {
                DisplayName = "Conditions",
                IsSortedCollection = false
            };
            Conditions.TreeMenuItems.Add(new TreeItemMenuViewModel
            {
                Label = "Add Condition...",
                ExecuteAction = AddCondition
            });

            // The model type is written in full because inside this namespace the bare name
            // WorkflowAutoAction resolves to the enclosing WorkflowActivity.WorkflowAutoAction
            // namespace, not to the class.
            AutoActions = new ResourceCollectionViewModel<WorkflowAutoActionViewModel, alnevan.galnelio.workflow.WorkflowAutoAction>(
                "WorkflowAutoAction.png",
                Resource.AutoActions, aa => new WorkflowAutoActionViewModel(aa))
            {
                DisplayName = "Auto Actions",
            };
            AutoActions.TreeMenuItems.Add(new TreeItemMenuViewModel
            {
                Label = "Add Auto Actions...",
                ExecuteAction = AddAutoAction
            });
        }

        public override void AddPropertyEditors(InspectableObjectBuilder builder)
        {
            // Editors appear in call order within the "Settings" group; each lambda ignores its
            // parameter and only names the property to bind. Name gets no editor here.
            builder.WithCollapsibleGroup("Settings", g =>
            {
                g = g.WithTextBoxEditor(this, p => OwnerRole);
                g = g.WithTextBoxEditor(this, p => OwnerGroup);
                // ParticipantMode uses the enum editor from the kBuilder Inspectors namespace,
                // named in full to select that type.
                g = g.WithEditor(this, p => ParticipantMode, new alnevan.resourcebuilder.kBuilder.Inspectors.EnumEditorViewModel<WorkflowParticipantMode>());
                g = g.WithTextBoxEditor(this, p => Subject);
                g = g.WithTextBoxEditor(this, p => Step);
                g = g.WithTextBoxEditor(this, p => WorkflowForm);
                g = g.WithTextBoxEditor(this, p => WorkflowFormData);
                g = g.WithTextBoxEditor(this, p => OnCloseWorkflowForm);
                g = g.WithTextBoxEditor(this, p => EntityTransformName);
                g = g.WithCheckBoxEditor(this, p => NotifyParticipants);
                // The two nullable flags use WithDefaultCheckBoxEditor to match their bool? type,
                // while NotifyParticipants, a plain bool, uses WithCheckBoxEditor.
                g = g.WithDefaultCheckBoxEditor(this, p => AddNavigateLinkToNotification);
                g = g.WithDefaultCheckBoxEditor(this, p => ReassignDisabled);
                return g;
            });
        }

        protected override void OnInitializeViewModel()
        {
            // The three collections become siblings under the parent in this order, before the
            // base call; ParentViewModel must be set by now.
            ParentViewModel.Children.Add(this.Notifications);
            ParentViewModel.Children.Add(this.Conditions);
            ParentViewModel.Children.Add(this.AutoActions);
            base.OnInitializeViewModel();
        }

        protected override void OnUninitializeViewModel()
        {
            base.OnUninitializeViewModel();
        }

        private void AddNotification()
        {
            // Notifications are added as a default TaskNotification with no name prompt.
            Notifications.Children.Add(new TaskNotificationViewModel(new TaskNotification()));
        }

        private void AddCondition()
        {
            // The entered name is checked by IsValidName inside the dialog; a null or empty result
            // adds nothing.
            var name = Shell.ShowInput(
                "New Condition",
                "Enter a name for the condition:",
                "The name of the condition is invalid.",
                n => Shell.ApplicationService.IsValidName(n));
            if (!string.IsNullOrEmpty(name))
            {
                Conditions.Children.Add(new ConditionalViewModel(new Conditional() { Name = name }));
            }
        }

        private void AddAutoAction()
        {
            // Auto actions follow the same prompt-and-validate path as conditions, and the new
            // model takes the entered name.
            var name = Shell.ShowInput(
                "New Auto Action",
                "Enter a name for the auto action:",
                "The name of the auto action is invalid.",
                n => Shell.ApplicationService.IsValidName(n));
            if (!string.IsNullOrEmpty(name))
            {
                AutoActions.Children.Add(new WorkflowAutoActionViewModel(new alnevan.galnelio.workflow.WorkflowAutoAction() { Name = name }));
            }
        }
    }
}
