/*
 * Wraps a message participant for editing as a leaf node. Each property reads and writes the
 * underlying resource directly, and the email address is exposed as plain text that is converted
 * to and from the resource's address object.
 */
namespace alnevan.resourcebuilder.kBuilder.Project.App.WorkflowDef.WorkflowActivity.Settings.Notification
{
	#region Using Directives

	using System;
	using System.ComponentModel;
	using System.IO.Compression;

	using Caliburn.Micro;
	using Gemini.Framework;


	using Core;
	using Helpers;
	using Gemini.Framework.Services;

	using Gemini.Modules.Inspector.Inspectors;
	using Gemini.Modules.Inspector;

	using Galnelio = alnevan.galnelio;
	using k = alnevan.galnelio;
	using WPF = System.Windows;

	#endregion

	public class MessageParticipantViewModel : ResourceViewModel<Galnelio.messaging.MessageParticipant>
    {
        #region Constructors

        public MessageParticipantViewModel(Galnelio.messaging.MessageParticipant messageParticipant) : base(messageParticipant)
		{
		}
		#endregion
		#region Overidden Properties

		public override Uri IconSource => ImageSourceHelper.GetResource("MessageParticipant.png");

		public override bool CanOpen => false;

		/// <summary>
		/// Participants have no name of their own: the getter returns null and assignments are
		/// ignored.
		/// </summary>
		[Browsable(false)]
		public override string Name
		{
			get => null;
			set
			{

			}
		}

		#endregion
		#region Properties

		[DisplayName("Participant Type")]
		public Galnelio.messaging.MessageParticipantType ParticipantType
		{
			get => this.Resource.ParticipantType;
			set
			{
				// A notification is raised only when the participant type actually changes.
				if (this.Resource.ParticipantType != value)
				{
					this.Resource.ParticipantType = value;
					DirtyNotifyOfPropertyChange(() => this.ParticipantType);
				}
			}
		}

		[DisplayName("Email Address")]
		public string EmailAddress
		{
			// A missing address reads as an empty string, so the text box never receives null.
			get => this.Resource.EmailAddress?.Address ?? string.Empty;
			set
			{
				k.email.EmailAddress emailAddress = null;
				// Null or empty input leaves the address null. For example, clearing the box with
				// "" stores null, and the getter then shows "" again.
				if (!string.IsNullOrEmpty(value))
				{
					emailAddress = new k.email.EmailAddress(value);
				}

				// A new EmailAddress is built on every non-empty assignment, and the notification
				// fires whenever this comparison finds it different from the stored one.
				if (this.Resource.EmailAddress != emailAddress)
				{
					this.Resource.EmailAddress = emailAddress;
					DirtyNotifyOfPropertyChange(() => this.EmailAddress);
				}
			}
		}

		[DisplayName("Group Name")]
		public string GroupName
		{
			get => this.Resource.GroupName;
			set
			{
				if (this.Resource.GroupName != value)
				{
					this.Resource.GroupName = value;
					DirtyNotifyOfPropertyChange(() => this.GroupName);
				}
			}
		}

		public string Label
		{
			get => this.Resource.Label;
			set
			{
				if (this.Resource.Label != value)
				{
					this.Resource.Label = value;
					DirtyNotifyOfPropertyChange(() => this.Label);
				}
			}
		}
        #endregion
        #region Methods

        protected override void OnInitializeViewModel()
		{
			base.OnInitializeViewModel();
		}
		#endregion
	}
}
