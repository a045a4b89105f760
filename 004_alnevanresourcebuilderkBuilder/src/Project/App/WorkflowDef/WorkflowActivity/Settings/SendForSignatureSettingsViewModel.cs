/*
 * Backs the editor for a send-for-signature activity. Ten string fields and one flag are thin
 * pass-throughs to the SendForSignatureActivitySettings resource, and each raises a dirty change
 * notification only when the stored value actually changes. AddPropertyEditors lists them all in
 * one collapsible Settings group, with text boxes for the strings and a check box for
 * NotifyParticipants. The notifications list is the only child node: it is created in the
 * constructor from the resource's Notifications and attached to the parent view model on
 * initialization. Name is hidden and returns null, and any value set on it is discarded.
 */
using alnevan.resourcebuilder.kBuilder.Core;
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using Gemini.Modules.Inspector;
using alnevan.galnelio.workflow.activity;
using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.resourcebuilder.kBuilder.Inspectors;
using alnevan.resourcebuilder.kBuilder.Project.App.WorkflowDef.WorkflowActivity.Settings.Notification;

namespace alnevan.resourcebuilder.kBuilder.Project.App.WorkflowDef.WorkflowActivity.Settings
{
    public class SendForSignatureSettingsViewModel : SettingsViewModel<SendForSignatureActivitySettings>
    {
		/// <summary>
		/// Browsable(false) keeps the property out of property grids that honour the attribute. The
		/// getter always yields null and the setter ignores its input, so code reading Name here
		/// never gets a label.
		/// </summary>
		[Browsable(false)]
		public override string Name
		{
			get { return null; }
			set { }
		}

        [DisplayName("Owner Role")]
        public string OwnerRole
        {
            get { return Resource.OwnerRole; }
            set
            {
                // Every setter in this class follows the same guard: compare with the resource,
                // write, then notify under the property's own name via nameof, so renaming the
                // property keeps the notification in step. Assigning an equal value, including
                // null over null, raises nothing.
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

        public string Body
        {
            get { return Resource.Body; }
            set
            {
                if (Resource.Body != value)
                {
                    Resource.Body = value;
                    DirtyNotifyOfPropertyChange(nameof(Body));
                }
            }
        }

        [DisplayName("File Attribute Name")]
        public string FileAttributeName
        {
            get { return Resource.FileAttributeName; }
            set
            {
                if (Resource.FileAttributeName != value)
                {
                    Resource.FileAttributeName = value;
                    DirtyNotifyOfPropertyChange(nameof(FileAttributeName));
                }
            }
        }

        [DisplayName("Portable View Name")]
        public string PortableViewName
        {
            get { return Resource.PortableViewName; }
            set
            {
                if (Resource.PortableViewName != value)
                {
                    Resource.PortableViewName = value;
                    DirtyNotifyOfPropertyChange(nameof(PortableViewName));
                }
            }
        }

        [DisplayName("File Name")]
        public string FileName
        {
            get { return Resource.FileName; }
            set
            {
                if (Resource.FileName != value)
                {
                    Resource.FileName = value;
                    DirtyNotifyOfPropertyChange(nameof(FileName));
                }
            }
        }

        [DisplayName("Target Attribute Name")]
        public string TargetAttributeName
        {
            get { return Resource.TargetAttributeName; }
            set
            {
                if (Resource.TargetAttributeName != value)
                {
                    Resource.TargetAttributeName = value;
                    DirtyNotifyOfPropertyChange(nameof(TargetAttributeName));
                }
            }
        }

        [DisplayName("Completed Target Workflow Action")]
        public string CompletedTargetWorkflowAction
        {
            get { return Resource.CompletedTargetWorkflowAction; }
            set
            {
                if (Resource.CompletedTargetWorkflowAction != value)
                {
                    Resource.CompletedTargetWorkflowAction = value;
                    DirtyNotifyOfPropertyChange(nameof(CompletedTargetWorkflowAction));
                }
            }
        }

        [DisplayName("Declined Target Workflow Action")]
        public string DeclinedTargetWorkflowAction
        {
            get { return Resource.DeclinedTargetWorkflowAction; }
            set
            {
                if (Resource.DeclinedTargetWorkflowAction != value)
                {
                    Resource.DeclinedTargetWorkflowAction = value;
                    DirtyNotifyOfPropertyChange(nameof(DeclinedTargetWorkflowAction));
                }
            }
        }

        [DisplayName("Notify Participants")]
        public bool NotifyParticipants
        {
            // NotifyParticipants is a plain bool, so it has no unset state, unlike the nullable
            // override flag in the step transition settings.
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

        public CollectionViewModel<ActivityNotificationViewModel> Notifications { get; private set; }

        public SendForSignatureSettingsViewModel(SendForSignatureActivitySettings settings) : base(settings)
        {
            // The factory wraps each ActivityNotification in Resource.Notifications in an
            // ActivityNotificationViewModel. Unlike the conditional lists elsewhere,
            // IsSortedCollection is not set here and stays at the collection's default.
            Notifications = new ResourceCollectionViewModel<ActivityNotificationViewModel, ActivityNotification>("ActivityNotification.png", Resource.Notifications,
                   n => new ActivityNotificationViewModel(n)) { DisplayName = "Notifications" };
        }

		public override void AddPropertyEditors(InspectableObjectBuilder builder)
		{
			// Editors are added in chain order, starting with OwnerRole and ending with
			// NotifyParticipants. A new field on the resource needs both a wrapper property above
			// and a line here before it can be edited.
			builder
				.WithCollapsibleGroup("Settings", g => g
					.WithTextBoxEditor(this, p => p.OwnerRole)
					.WithTextBoxEditor(this, p => p.OwnerGroup)
					.WithTextBoxEditor(this, p => p.Subject)
					.WithTextBoxEditor(this, p => p.Body)
					.WithTextBoxEditor(this, p => p.FileAttributeName)
					.WithTextBoxEditor(this, p => p.PortableViewName)
					.WithTextBoxEditor(this, p => p.FileName)
					.WithTextBoxEditor(this, p => p.TargetAttributeName)
					.WithTextBoxEditor(this, p => p.CompletedTargetWorkflowAction)
					.WithTextBoxEditor(this, p => p.DeclinedTargetWorkflowAction)
					.WithCheckBoxEditor(this, p => p.NotifyParticipants));
		}

		/// <summary>
		/// Adds the notifications node before the base initialization runs. ParentViewModel has to
		/// be set by then, since a null parent makes the Children access throw.
		/// </summary>
		protected override void OnInitializeViewModel()
        {
            ParentViewModel.Children.Add(Notifications);
            base.OnInitializeViewModel();
        }


    }
}
