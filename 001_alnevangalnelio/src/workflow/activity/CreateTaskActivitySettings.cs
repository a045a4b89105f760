using System.Collections.Generic;
using System.Linq;

using alnevan.galnelio.common;
using alnevan.galnelio.condition;
using alnevan.galnelio.hub.definition.legacy;
using alnevan.galnelio.script;
using alnevan.galnelio.task.notification;

namespace alnevan.galnelio.workflow.activity
{
    /// <summary>
    /// Settings to control creation of tasks from an executing activity
    /// </summary>
    public class CreateTaskActivitySettings : ActivitySettings, ICreateTaskSettings
    {
        /// <summary/>
        private string _ownerRole;
        /// <summary/>
        private string _ownerGroup;
        /// <summary/>
        private WorkflowParticipantMode _participantMode;
        /// <summary/>
        private WorkflowStepDef _step;
        /// <summary/>
        private string _subject;
        /// <summary/>
        private string _name;
        /// <summary/>
        private string _workflowForm;
        /// <summary/>
        private string _workflowFormData;
        /// <summary/>
        private string _entityTransformName;
        /// <summary/>
        private bool _notifyParticipants;
        /// <summary/>
        private BooleanType _addNavigateLinkToNotification;
        /// <summary/>
        private string _onCloseWorkflowForm;
        /// <summary/>
        private List<TaskNotification> _notifications;
        /// <summary/>
        private List<Conditional> _conditions;
        /// <summary/>
        private List<WorkflowAutoAction> _autoActions;
        /// <summary/>
        private ScriptSettings _platformScript;
        /// <summary/>
        private BooleanType _updateIfExists;
        /// <summary/>
        private BooleanType _uniqueParticipatns;
        /// <summary/>
        private List<LegacyHubCommand> _commands;

        /// <summary>
        /// Role to use when creating owner task participant for a step
        /// </summary>
        public string OwnerRole
        {
            get { return _ownerRole; }
            set { _ownerRole = value; }
        }

        /// <summary>
        /// Group to use when creating the owner task participant for a step
        /// </summary>
        public string OwnerGroup
        {
            get { return _ownerGroup; }
            set { _ownerGroup = value; }
        }

        /// <summary>
        /// The participant mode to use when creating task participants
        /// </summary>
        public WorkflowParticipantMode ParticipantMode
        {
            get { return _participantMode; }
            set { _participantMode = value; }
        }

        /// <summary>
        /// Properties to use for creating the step to contain the task
        /// </summary>
        public WorkflowStepDef Step
        {
            get { return _step; }
            set { _step = value; }
        }

        /// <summary>
        /// Subject field used in task notifications
        /// </summary>
        public string Subject
        {
            get { return _subject; }
            set { _subject = value; }
        }

        /// <summary>
        /// Name of the task to create
        /// </summary>
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// Name of the workflow form to use for the task
        /// </summary>
        public string WorkflowForm
        {
            get { return _workflowForm; }
            set { _workflowForm = value; }
        }

        /// <summary>
        /// Name of the workflow form data to use for the task (if BLOX wants a formdef, put in the DocName here)
        /// </summary>
        public string WorkflowFormData
        {
            get { return _workflowFormData; }
            set { _workflowFormData = value; }
        }

        /// <summary>
        /// Name of the entity transform to use for setting required, autocalc and reset task format fields in the target entity before creating the task
        /// </summary>
        public string EntityTransformName
        {
            get { return _entityTransformName; }
            set { _entityTransformName = value; }
        }

        /// <summary>
        /// Indicatas if task participants should be notified when the task is created
        /// </summary>
        public bool NotifyParticipants
        {
            get { return _notifyParticipants; }
            set { _notifyParticipants = value; }
        }

        /// <summary>
        /// Indicates if a navigation URL to the target entity should be added to the notifications to the participant(s)
        /// </summary>
        public BooleanType AddNavigateLinkToNotification
        {
            get { return _addNavigateLinkToNotification; }
            set { _addNavigateLinkToNotification = value; }
        }

        /// <summary>
        /// Name of the form  (as defined in the form def for the entity) to open when the task is closed
        /// </summary>
        public string OnCloseWorkflowForm
        {
            get { return _onCloseWorkflowForm; }
            set { _onCloseWorkflowForm = value; }
        }

        /// <summary>
        /// The notification definition to use when notifying (if configured) to participants
        /// </summary>
        public List<TaskNotification> Notifications
        {
            get { return _notifications; }
            set { _notifications = value; }
        }

        /// <summary>
        /// Conditions that must be met for the task to be created.
        /// </summary>
        public List<Conditional> Conditions
        {
            get { return _conditions; }
            set { _conditions = value; }
        }

        /// <summary>
        /// Automatic actions to inlcude when the task is created.
        /// </summary>
        public List<WorkflowAutoAction> AutoActions
        {
            get { return _autoActions; }
            set { _autoActions = value; }
        }

        /// <summary>
        /// on create task hub platformscript
        /// </summary>
        public ScriptSettings PlatformScript
        {
            get { return _platformScript; }
            set { _platformScript = value; }
        }

        /// <summary>
        /// Gets or sets if task should update if it exists
        /// </summary>
        public BooleanType UpdateIfExists
        {
            get { return _updateIfExists; }
            set { _updateIfExists = value; }
        }


        /// <summary>
        /// Gets or sets the uniqe participants flag
        /// </summary>
        public BooleanType UniqueParticipants
        {
            get { return _uniqueParticipatns; }
            set { _uniqueParticipatns = value; }
        }

        /// <summary>
        /// Disable reassign of participants
        /// </summary>
        public BooleanType ReassignDisabled { get; set; }

        /// <summary>
        /// Collection of outgoing hub commands that should be sent when the task is created.
        /// </summary>
        public List<LegacyHubCommand> Commands
        {
            get { return _commands; }
            set { _commands = value; }
        }

        /// <summary/>
        public CreateTaskActivitySettings()
        {
            // All collections and the script start non-null; Step is left null until set.
            this.Notifications = new List<TaskNotification>();
            this.AutoActions = new List<WorkflowAutoAction>();
            this.Conditions = new List<Conditional>();
            this.PlatformScript = new ScriptSettings();
            this.Commands = new List<LegacyHubCommand>();
        }

        /// <summary/>
        public CreateTaskActivitySettings(CreateTaskActivitySettings createTaskActivitySettings, bool copyKeys)
        {
            // Scalar and flag values are copied as is; nested objects and lists below get new
            // instances.
            this.OwnerRole = createTaskActivitySettings.OwnerRole;
            this.OwnerGroup = createTaskActivitySettings.OwnerGroup;
            this.Subject = createTaskActivitySettings.Subject;
            this.WorkflowForm = createTaskActivitySettings.WorkflowForm;
            this.WorkflowFormData = createTaskActivitySettings.WorkflowFormData;
            this.EntityTransformName = createTaskActivitySettings.EntityTransformName;
            this.Name = createTaskActivitySettings.Name;
            this.NotifyParticipants = createTaskActivitySettings.NotifyParticipants;
            this.ParticipantMode = createTaskActivitySettings.ParticipantMode;
            this.AddNavigateLinkToNotification = createTaskActivitySettings.AddNavigateLinkToNotification;
            this.OnCloseWorkflowForm = createTaskActivitySettings.OnCloseWorkflowForm;
            this.UpdateIfExists = createTaskActivitySettings.UpdateIfExists;
            this.UniqueParticipants = createTaskActivitySettings.UniqueParticipants;
            this.ReassignDisabled = createTaskActivitySettings.ReassignDisabled;


            // Lists are always recreated, so the copy never shares a list with the source and
            // never holds null ones, even when the source had null.
            this.Notifications = new List<TaskNotification>();
            if (createTaskActivitySettings.Notifications != null)
            {
                foreach (TaskNotification taskNotification in createTaskActivitySettings.Notifications)
                {
                    // copyKeys is passed down so notifications keep or drop their keys together
                    // with the step.
                    this.Notifications.Add(new TaskNotification(taskNotification, copyKeys));
                }
            }

            this.Conditions = new List<Conditional>();
            if ((createTaskActivitySettings.Conditions != null) && (createTaskActivitySettings.Conditions.Any()))
            {
                foreach (Conditional @when in createTaskActivitySettings.Conditions)
                {
                    this.Conditions.Add(new Conditional(@when));
                }
            }

            // Step stays null on the copy when the source has none; it is the only nested member
            // here that is not forced to a default.
            if (createTaskActivitySettings.Step != null)
            {
                this.Step = new WorkflowStepDef(createTaskActivitySettings.Step, copyKeys);
            }
            
            this.AutoActions = new List<WorkflowAutoAction>();
            if (createTaskActivitySettings.AutoActions != null)
            {
                foreach (WorkflowAutoAction autoAction in createTaskActivitySettings.AutoActions)
                {
                    AutoActions.Add(new WorkflowAutoAction(autoAction));
                }
            }

            // A null source script leaves PlatformScript null on the copy, unlike the
            // parameterless constructor which always creates one.
            if (createTaskActivitySettings.PlatformScript != null)
            {
                this.PlatformScript = new ScriptSettings(createTaskActivitySettings.PlatformScript);
            }

            // Commands are cloned one by one so hub commands on the copy can be changed on their
            // own.
            this.Commands = new List<LegacyHubCommand>();
            if (createTaskActivitySettings.Commands != null)
            {
                foreach (LegacyHubCommand command in createTaskActivitySettings.Commands)
                {
                    this.Commands.Add(new LegacyHubCommand(command));
                }
            }
        }
    }
}
