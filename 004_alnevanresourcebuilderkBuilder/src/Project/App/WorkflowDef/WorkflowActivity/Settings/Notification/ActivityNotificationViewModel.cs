/*
 * Presents a workflow activity notification as a tree node whose simple properties write straight
 * through to the wrapped resource. The constructor wraps whichever of the initial schedule,
 * recurring schedule and sender already exist in child view models, and always adds a participants
 * collection. OnInitializeViewModel then offers an "Add ..." menu item for each of those three
 * that is still null. Each Add method creates the sub-resource, wraps it, adds it as a child and
 * removes its own menu item, so each of these sub-nodes can be added only once.
 */
namespace alnevan.resourcebuilder.kBuilder.Project.App.WorkflowDef.WorkflowActivity.Settings.Notification
{
	#region Using Directives

	using System;
	using System.Collections.Generic;
	using System.Linq;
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

	public class ActivityNotificationViewModel : ResourceViewModel<Galnelio.workflow.activity.ActivityNotification>
	{
		#region Constructors

		/// <summary>
		/// Children are added in a fixed order: initial schedule, recurring schedule, sender, then
		/// participants. The two schedules and the sender are skipped when the resource holds null,
		/// which leaves their properties null for OnInitializeViewModel to detect.
		/// </summary>
		public ActivityNotificationViewModel(Galnelio.workflow.activity.ActivityNotification activityNotification) : base(activityNotification)
		{
			if (this.Resource.InitialSchedule != null)
			{
				this.InitialSchedule = new ScheduleViewModel(activityNotification.InitialSchedule) { DisplayName = "Initial Schedule" };
				this.Children.Add(this.InitialSchedule);
			}

			if (this.Resource.RecurringSchedule != null)
			{
				this.RecurringSchedule = new ScheduleViewModel(activityNotification.RecurringSchedule) { DisplayName = "Recurring Schedule" };
				this.Children.Add(this.RecurringSchedule);
			}

			if (this.Resource.From != null)
			{
				this.From = new MessageParticipantViewModel(activityNotification.From) { DisplayName = "From" };
				this.Children.Add(this.From);
			}

			// The collection is built over the resource's participant list, and the lambda wraps
			// each existing participant in its own view model.
			this.Participants = new ResourceCollectionViewModel<MessageParticipantViewModel, Galnelio.messaging.MessageParticipant>("MessageParticipant.png", this.Resource.Participants, p => new MessageParticipantViewModel(p)) { DisplayName = "Participants" };
			this.Participants.TreeMenuItems.Add(new TreeItemMenuViewModel { Label = "Add Participant...", ExecuteAction = AddParticipant });
			this.Children.Add(this.Participants);
		}

		#endregion
		#region Overidden Properties

		public override Uri IconSource => ImageSourceHelper.GetResource("ActivityNotification.png");

		public override bool CanOpen => false;

		/// <summary>
		/// The name is hidden from property browsing, always reads as null, and ignores any value
		/// assigned to it.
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

		[DisplayName("Begin Date Type")]
		public Galnelio.task.notification.BeginDateType BeginDateType
		{
			get => this.Resource.BeginDateType;
			set
			{
				// Each setter raises the dirty change notification only when the new value
				// differs, so assigning the current value again does nothing.
				if (this.Resource.BeginDateType != value)
				{
					this.Resource.BeginDateType = value;
					DirtyNotifyOfPropertyChange(() => this.BeginDateType);
				}
			}
		}

		[DisplayName("Begin Date Attribute")]
		public string BeginDateAttribute
		{
			get => this.Resource.BeginDateAttribute;
			set
			{
				if (this.Resource.BeginDateAttribute != value)
				{
					this.Resource.BeginDateAttribute = value;
					DirtyNotifyOfPropertyChange(() => this.BeginDateAttribute);
				}
			}
		}

		public string Subject
		{
			get => this.Resource.Subject;
			set
			{
				if (this.Resource.Subject != value)
				{
					this.Resource.Subject = value;
					DirtyNotifyOfPropertyChange(() => this.Subject);
				}
			}
		}

		public string Body
		{
			get => this.Resource.Body;
			set
			{
				if (this.Resource.Body != value)
				{
					this.Resource.Body = value;
					DirtyNotifyOfPropertyChange(() => this.Body);
				}
			}
		}

		[DisplayName("Include Standard Header")]
		public bool? IncludeStandardHeader
		{
			// The resource stores these flags in its own boolean type, and BooleanTypeHelper
			// converts them to and from a nullable bool, so the editor can show a third, unset
			// state.
			get => BooleanTypeHelper.ToNullableBoolean(this.Resource.IncludeStandardHeader);
			set
			{
				// The incoming value is converted first, and the comparison is made in the
				// resource's type.
				if (this.Resource.IncludeStandardHeader != BooleanTypeHelper.ToBooleanType(value))
				{
					this.Resource.IncludeStandardHeader = BooleanTypeHelper.ToBooleanType(value);
					DirtyNotifyOfPropertyChange(() => this.IncludeStandardHeader);
				}
			}
		}

		[DisplayName("Include Standard Footer")]
		public bool? IncludeStandardFooter
		{
			get => BooleanTypeHelper.ToNullableBoolean(this.Resource.IncludeStandardFooter);
			set
			{
				if (this.Resource.IncludeStandardFooter != BooleanTypeHelper.ToBooleanType(value))
				{
					this.Resource.IncludeStandardFooter = BooleanTypeHelper.ToBooleanType(value);
					DirtyNotifyOfPropertyChange(() => this.IncludeStandardFooter);
				}
			}
		}

		[DisplayName("Schedule Type")]
		public k.scheduling.ScheduleType ScheduleType
		{
			get => this.Resource.ScheduleType;
			set
			{
				if (this.Resource.ScheduleType != value)
				{
					this.Resource.ScheduleType = value;
					DirtyNotifyOfPropertyChange(() => this.ScheduleType);
				}
			}
		}

		public ScheduleViewModel InitialSchedule { get; private set; }
		public ScheduleViewModel RecurringSchedule { get; private set; }
		public MessageParticipantViewModel From { get; private set; }
		public CollectionViewModel<MessageParticipantViewModel> Participants { get; private set; }
		#endregion
		#region Methods

		/// <summary>
		/// This checks the properties set in the constructor. It adds a menu item only for a
		/// sub-node that does not exist yet.
		/// </summary>
		protected override void OnInitializeViewModel()
		{
			if (this.InitialSchedule == null)
			{
				// The item's Name matches the property name, and this is the key
				// AddInitialSchedule uses to find and remove the item later.
				this.TreeMenuItems.Add(new TreeItemMenuViewModel() { Name = nameof(InitialSchedule), Label = "Add Initial Schedule...", ExecuteAction = AddInitialSchedule });
			}

			if (this.RecurringSchedule == null)
			{
				this.TreeMenuItems.Add(new TreeItemMenuViewModel() { Name = nameof(RecurringSchedule), Label = "Add Recurring Schedule...", ExecuteAction = AddRecurringSchedule });
			}

			if (this.From == null)
			{
				this.TreeMenuItems.Add(new TreeItemMenuViewModel() { Name = nameof(From), Label = "Add From...", ExecuteAction = AddFrom });
			}

			base.OnInitializeViewModel();
		}

		protected override void OnUninitializeViewModel()
		{
			base.OnUninitializeViewModel();
		}

		/// <summary>
		/// This replaces the resource's initial schedule with a new empty Schedule and then shows
		/// it as a child node.
		/// </summary>
		private void AddInitialSchedule()
		{
			// The new schedule is stored in the resource and wrapped by this view model.
			this.Resource.InitialSchedule = new Galnelio.scheduling.Schedule();
			this.InitialSchedule = new ScheduleViewModel(this.Resource.InitialSchedule);
			this.Children.Add(this.InitialSchedule);
			// First throws if no item with this name is present. The null-conditional skips any
			// null entries in the menu list.
			this.TreeMenuItems.Remove(this.TreeMenuItems.First(m => m?.Name == nameof(InitialSchedule)));
		}

		private void AddRecurringSchedule()
		{
			this.Resource.RecurringSchedule = new Galnelio.scheduling.Schedule();
			this.RecurringSchedule = new ScheduleViewModel(this.Resource.RecurringSchedule);
			this.Children.Add(this.RecurringSchedule);
			this.TreeMenuItems.Remove(this.TreeMenuItems.First(m => m?.Name == nameof(RecurringSchedule)));
		}

		private void AddFrom()
		{
			// As with the schedules, the new sender is stored in the resource and wrapped by this
			// view model.
			this.Resource.From = new Galnelio.messaging.MessageParticipant();
			this.From= new MessageParticipantViewModel(this.Resource.From);
			this.Children.Add(this.From);
			this.TreeMenuItems.Remove(this.TreeMenuItems.First(m => m?.Name == nameof(From)));
		}

		/// <summary>
		/// This adds a new view model that wraps a fresh participant to the collection's children.
		/// </summary>
		private void AddParticipant()
		{
			this.Participants.Children.Add(new MessageParticipantViewModel(new Galnelio.messaging.MessageParticipant()));
		}

		#endregion
	}
}
