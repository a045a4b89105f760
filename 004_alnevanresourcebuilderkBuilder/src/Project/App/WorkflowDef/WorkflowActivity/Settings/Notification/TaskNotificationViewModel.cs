/*
 * Wraps a task notification for the editor tree. The constructor first fills in a missing initial
 * schedule, recurring schedule or sender on the resource. It then builds child view models over
 * those three objects and a collection over the participants, which carries an Add Participant
 * menu entry. Scalar setters write to the resource only when the value changes, then mark the view
 * model dirty. OnInitializeViewModel attaches the four child nodes. The notification has no name
 * of its own and hides that property from the property grid.
 */
using alnevan.galnelio.task.notification;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Helpers;

using System;
using System.ComponentModel;
using System.Linq;

namespace alnevan.resourcebuilder.kBuilder.Project.App.WorkflowDef.WorkflowActivity.Settings.Notification
{
    public class TaskNotificationViewModel : ResourceViewModel<TaskNotification>
    {
        #region Constructor(s)

        public TaskNotificationViewModel(TaskNotification taskNotification) : base(taskNotification)
        {
            // Filling nulls first means the three child view models built below are given objects
            // rather than null. This step changes the wrapped resource itself without marking the
            // view model dirty.
            if (Resource.InitialSchedule == null)
            {
                Resource.InitialSchedule = new galnelio.scheduling.Schedule();
            }

            if (Resource.RecurringSchedule == null)
            {
                Resource.RecurringSchedule = new galnelio.scheduling.Schedule();
            }

            if (Resource.From == null)
            {
                Resource.From = new galnelio.messaging.MessageParticipant();
            }

            // Each child gets a fixed DisplayName, which becomes its label under the notification
            // node.
            InitialSchedule = new ScheduleViewModel(taskNotification.InitialSchedule)
            {
                DisplayName = "Initial Schedule"
            };

            RecurringSchedule = new ScheduleViewModel(taskNotification.RecurringSchedule)
            {
                DisplayName = "Recurring Schedule"
            };

            From = new MessageParticipantViewModel(taskNotification.From)
            {
                DisplayName = "From"
            };

            // The participant collection wraps Resource.Participants and uses a factory that
            // creates one MessageParticipantViewModel for each participant. Unlike the workflow
            // action's activity list, it does not set IsSortedCollection.
            Participants = new ResourceCollectionViewModel<MessageParticipantViewModel, galnelio.messaging.MessageParticipant>(
                "MessageParticipant.png",
                Resource.Participants,
                (p) => new MessageParticipantViewModel(p))
            {
                DisplayName = "Participants"
            };

            // The entry sits on the Participants node and calls AddParticipant.
            Participants.TreeMenuItems.Add(new TreeItemMenuViewModel() { Label = "Add Participant...", ExecuteAction = AddParticipant });
        }

        #endregion

        #region Properties

        #region Base Overrides

        public override Uri IconSource => ImageSourceHelper.GetResource("TaskNotification.png");
        public override bool CanOpen => false;

        /// <summary>
        /// Name always reads as null and ignores writes. Browsable(false) keeps this empty property
        /// out of the property grid.
        /// </summary>
        [Browsable(false)]
        public override string Name { get => null; set { } }

        #endregion

        /// <summary>
        /// Gets or sets the begin date type. 
        /// The begin date type.
        /// </summary>
        [DisplayName("Begin Date Type")]
        public galnelio.task.notification.BeginDateType BeginDateType
        {
            get => Resource.BeginDateType; 
            set
            {
                // Like every scalar setter here, writing the value it already holds does nothing
                // and leaves the dirty state untouched.
                if (Resource.BeginDateType != value)
                {
                    Resource.BeginDateType = value;
                    DirtyNotifyOfPropertyChange();
                }
            }
        }

        /// <summary>
        /// Gets or sets the begin date attribute. 
        /// The begin date attribute.
        /// </summary>
        [DisplayName("Begin Date Attribute")]
        public string BeginDateAttribute
        {
            get => Resource.BeginDateAttribute; 
            set
            {
                // String != is ordinal, so a change of letter case alone still counts as an edit.
                if (Resource.BeginDateAttribute != value)
                {
                    Resource.BeginDateAttribute = value;
                    DirtyNotifyOfPropertyChange();
                }
            }
        }

        /// <summary>
        /// Gets or sets the subject. 
        /// The subject.
        /// </summary>
        public string Subject
        {
            get => Resource.Subject;
            set
            {
                if (Resource.Subject != value)
                {
                    Resource.Subject = value;
                    DirtyNotifyOfPropertyChange();
                }
            }
        }

        /// <summary>
        /// Gets or sets the body. 
        /// The body.
        /// </summary>
        public string Body
        {
            get => Resource.Body;
            set
            {
                if (Resource.Body != value)
                {
                    Resource.Body = value;
                    DirtyNotifyOfPropertyChange();
                }
            }
        }

        /// <summary>
        /// Gets or sets the include standard header. 
        /// The include standard header.
        /// </summary>
        [DisplayName("Include Standard Header")]
        public bool? IncludeStandardHeader
        {
            get => Resource.IncludeStandardHeader.ToNullableBoolean(); 
            set
            {
                // The nullable value is converted before it is compared and stored, so the
                // resource only ever holds the converted form.
                if (Resource.IncludeStandardHeader != value.ToBooleanType())
                {
                    Resource.IncludeStandardHeader = value.ToBooleanType();
                    DirtyNotifyOfPropertyChange();
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the include standard footer. 
        /// The include standard footer.
        /// </summary>
        [DisplayName("Include Standard Footer")]
        public bool? IncludeStandardFooter
        {
            get => Resource.IncludeStandardFooter.ToNullableBoolean(); 
            set
            {
                // This is the same conversion pattern as the header flag: a null or a changed
                // value is compared only after ToBooleanType.
                if (Resource.IncludeStandardFooter != value.ToBooleanType())
                {
                    Resource.IncludeStandardFooter = value.ToBooleanType();
                    DirtyNotifyOfPropertyChange();
                }
            }
        }

        /// <summary>
        /// Gets or sets the schedule type. 
        /// The schedule type.
        /// </summary>
        [DisplayName("Schedule Type")]
        public galnelio.scheduling.ScheduleType ScheduleType
        {
            get => Resource.ScheduleType;
            set
            {
                // The schedule type is stored on the notification itself, apart from the two
                // schedule objects exposed as child nodes.
                if (Resource.ScheduleType != value)
                {
                    Resource.ScheduleType = value;
                    DirtyNotifyOfPropertyChange();
                }
            }
        }

        /// <summary>
        /// Gets the initial schedule. 
        /// The schedule.
        /// </summary>
        public ScheduleViewModel InitialSchedule { get; private set; }
        
        /// <summary>
        /// Gets the recurring schedule. 
        /// The schedule.
        /// </summary>
        public ScheduleViewModel RecurringSchedule { get; private set; }

        /// <summary>
        /// Gets the from. 
        /// From.
        /// </summary>
        public MessageParticipantViewModel From { get; private set; }

        /// <summary>
        /// Gets the participants. 
        /// The participants.
        /// </summary>
        public CollectionViewModel<MessageParticipantViewModel> Participants { get; private set; }
        
        #endregion

        #region Base Overrides

        protected override void OnInitializeViewModel()
        {
            // The children are added in this order: initial schedule, recurring schedule, sender,
            // participants.
            Children.Add(InitialSchedule);
            Children.Add(RecurringSchedule);
            Children.Add(From);
            Children.Add(Participants);

            // The base call comes after the children are added, so they are already in place when
            // base initialization runs.
            base.OnInitializeViewModel();
        }

        protected override void OnUninitializeViewModel()
        {
            base.OnUninitializeViewModel();
        }

        #endregion

        /// <summary>
        /// Adds a new participant
        /// </summary>
        private void AddParticipant()
        {
            // The new participant starts with default values and goes onto the Participants node
            // through its collection view model.
            Participants.Children.Add(new MessageParticipantViewModel(new galnelio.messaging.MessageParticipant()));
        }
    }
}
