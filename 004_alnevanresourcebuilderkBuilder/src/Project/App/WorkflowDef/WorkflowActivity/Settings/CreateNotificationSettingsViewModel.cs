/*
 * Presents a create-notification activity's settings for editing. Two string properties read and
 * write straight through to the wrapped Resource, and two tree collections wrap its Conditions and
 * ActivityNotifications lists. The constructor builds both collections and wires their add-menu
 * items to the private Add methods. OnInitializeViewModel later attaches the collections under
 * ParentViewModel, and AddPropertyEditors supplies the inspector's text boxes.
 */
using Gemini.Modules.Inspector;
using Gemini.Modules.Inspector.Inspectors;
using alnevan.galnelio.condition;
using alnevan.galnelio.workflow.activity;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Project.App.Shared.Conditional;
using alnevan.resourcebuilder.kBuilder.Project.App.WorkflowDef.WorkflowActivity.Settings.Notification;
using System.ComponentModel;

namespace alnevan.resourcebuilder.kBuilder.Project.App.WorkflowDef.WorkflowActivity.Settings
{
    public class CreateNotificationSettingsViewModel : SettingsViewModel<CreateActivityNotificationSettings>
    {
        /// <summary>
        /// Name returns null and drops every assignment, and Browsable(false) keeps it out of the
        /// property inspector, so this settings node carries no name of its own.
        /// </summary>
        [Browsable(false)]
        public override string Name { get => null; set { } }

        [DisplayName("Owner Role")]
        public string OwnerRole
        {
            get { return Resource.OwnerRole; }
            set
            {
                // Equal values return early, so re-entering the same text neither changes the
                // resource nor calls DirtyNotifyOfPropertyChange.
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

        public CollectionViewModel<ConditionalViewModel> Conditions { get; private set; }

        public CollectionViewModel<ActivityNotificationViewModel> ActivityNotifications { get; private set; }


        public CreateNotificationSettingsViewModel(CreateActivityNotificationSettings settings)
            : base(settings)
        {
            // Each Conditional already in Resource.Conditions is wrapped by the factory lambda
            // into a ConditionalViewModel.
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

            ActivityNotifications = new ResourceCollectionViewModel<ActivityNotificationViewModel, ActivityNotification>(
                "ActivityNotification.png",
                Resource.ActivityNotifications, n => new ActivityNotificationViewModel(n))
            {
                DisplayName = "Activity Notifications",
                IsSortedCollection = false
            };
            ActivityNotifications.TreeMenuItems.Add(new TreeItemMenuViewModel
            {
                Label = "Add Activity Notification...",
                ExecuteAction = AddActivityNotification
            });
        }

        public override void AddPropertyEditors(InspectableObjectBuilder builder)
        {
            // Only OwnerRole and OwnerGroup get editors; the two collections appear as tree nodes
            // rather than inspector fields.
            builder.WithCollapsibleGroup("Settings", g =>
            {
                g = g.WithTextBoxEditor(this, p => OwnerRole);
                g = g.WithTextBoxEditor(this, p => OwnerGroup);
                return g;
            });
        }

        protected override void OnInitializeViewModel()
        {
            // The collections go into the parent's children, not this object's, so ParentViewModel
            // must already be set when this runs; they are added before the base call, Conditions
            // first.
            ParentViewModel.Children.Add(this.Conditions);
            ParentViewModel.Children.Add(this.ActivityNotifications);
            base.OnInitializeViewModel();
        }

        protected override void OnUninitializeViewModel()
        {
            base.OnUninitializeViewModel();
        }

        private void AddCondition()
        {
            // The dialog checks input with IsValidName; a null or empty result adds nothing.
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

        private void AddActivityNotification()
        {
            // A notification needs no name, so a default ActivityNotification is added without any
            // prompt.
            ActivityNotifications.Children.Add(new ActivityNotificationViewModel(new ActivityNotification()));
        }
    }
}
