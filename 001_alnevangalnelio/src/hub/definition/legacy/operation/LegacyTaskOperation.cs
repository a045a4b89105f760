/*
 * Holds the settings for a legacy task operation: actor, step definition, subject, form names,
 * participant and notification options, automatic actions, a platform script and the commands
 * attached to the task. The parameterless constructor starts the lists and PlatformScript
 * non-null. The copy constructor builds a deep copy in which each list, step, notification, auto
 * action, script and command is newly constructed. Each LegacyHubCommand copies its own operations
 * through Copy, so copying a task operation also copies any operations nested in its commands.
 */
using System.Collections.Generic;
using alnevan.galnelio.common;
using alnevan.galnelio.script;
using alnevan.galnelio.task.notification;
using alnevan.galnelio.utility;
using alnevan.galnelio.workflow;
using alnevan.galnelio.workflow.activity;

namespace alnevan.galnelio.hub.definition.legacy.operation
{
    public class LegacyTaskOperation : LegacyHubOperation, ICreateTaskSettings
    {
        private string _actor;
        private WorkflowStepDef _step;
        private string _subject;
        private string _workflowForm;
        private string _workflowFormData;
        private string _entityTransformName;
        private WorkflowParticipantMode _participantMode;
        private bool _notifyParticipants;
        private BooleanType _addNavigateLinkToNotification;
        private string _onCloseWorkflowForm;
        private List<TaskNotification> _notifications;
        private List<WorkflowAutoAction> _autoActions;
        private ScriptSettings _platformScript;
        private BooleanType _updateIfExists;
        private BooleanType _uniqueParticipants;
        /// <summary>
        /// Commands that belong to this task. Each holds its own operations, so copies go through
        /// LegacyHubCommand's copy constructor.
        /// </summary>
        private List<LegacyHubCommand> _commands;

        public string Actor
        {
            get { return _actor; }
            set { _actor = value; }
        }

        public WorkflowStepDef Step
        {
            get { return _step; }
            set { _step = value; }
        }

        public string Subject
        {
            get { return _subject; }
            set { _subject = value; }
        }

        public string WorkflowForm
        {
            get { return _workflowForm; }
            set { _workflowForm = value; }
        }

        public string WorkflowFormData
        {
            get { return _workflowFormData; }
            set { _workflowFormData = value; }
        }

        public string EntityTransformName
        {
            get { return _entityTransformName; }
            set { _entityTransformName = value; }
        }

        public WorkflowParticipantMode ParticipantMode
        {
            get { return _participantMode; }
            set { _participantMode = value; }
        }

        public bool NotifyParticipants
        {
            get { return _notifyParticipants; }
            set { _notifyParticipants = value; }
        }

        public BooleanType AddNavigateLinkToNotification
        {
            get { return _addNavigateLinkToNotification; }
            set { _addNavigateLinkToNotification = value; }
        }

        public string OnCloseWorkflowForm
        {
            get { return _onCloseWorkflowForm; }
            set { _onCloseWorkflowForm = value; }
        }

        public List<TaskNotification> Notifications
        {
            get { return _notifications; }
            set { _notifications = value; }
        }

        public List<WorkflowAutoAction> AutoActions
        {
            get { return _autoActions; }
            set { _autoActions = value; }
        }

        public ScriptSettings PlatformScript
        {
            get { return _platformScript; }
            set { _platformScript = value; }
        }

        public BooleanType UpdateIfExists
        {
            get { return _updateIfExists; }
            set { _updateIfExists = value; }
        }

        public BooleanType UniqueParticipants
        {
            get { return _uniqueParticipants; }
            set { _uniqueParticipants = value; }
        }

        /// <summary>
        /// Auto-property with no named field, unlike its neighbours. The copy constructor copies it
        /// like the other plain values.
        /// </summary>
        public BooleanType ReassignDisabled { get; set; }

        public List<LegacyHubCommand> Commands
        {
            get { return _commands; }
            set { _commands = value; }
        }

        /// <summary>
        /// Step and the string values are left null here.
        /// </summary>
        public LegacyTaskOperation()
        {
            Notifications = new List<TaskNotification>();
            AutoActions = new List<WorkflowAutoAction>();
            PlatformScript = new ScriptSettings();
            Commands = new List<LegacyHubCommand>();
        }

        /// <summary>
        /// Calls the base copy constructor instead of the parameterless one, so any member not
        /// assigned below keeps its type's default. copyKeys reaches only the TaskNotification and
        /// WorkflowStepDef copies. Auto actions, the script and commands are copied the same way
        /// whatever its value.
        /// </summary>
        public LegacyTaskOperation(LegacyTaskOperation createTaskOperation, bool copyKeys) : base(createTaskOperation)
        {
            Actor = createTaskOperation.Actor;
            Subject = createTaskOperation.Subject;
            WorkflowForm = createTaskOperation.WorkflowForm;
            WorkflowFormData = createTaskOperation.WorkflowFormData;
            EntityTransformName = createTaskOperation.EntityTransformName;
            Name = createTaskOperation.Name;
            NotifyParticipants = createTaskOperation.NotifyParticipants;
            AddNavigateLinkToNotification = createTaskOperation.AddNavigateLinkToNotification;
            OnCloseWorkflowForm = createTaskOperation.OnCloseWorkflowForm;
            UpdateIfExists = createTaskOperation.UpdateIfExists;
            UniqueParticipants = createTaskOperation.UniqueParticipants;
            ReassignDisabled = createTaskOperation.ReassignDisabled;

            ParticipantMode = createTaskOperation.ParticipantMode;

            // The three lists are always new, even when the source list is null, so a copy never
            // has null Notifications, AutoActions or Commands. Take a source with two
            // notifications, no auto actions or commands, a null Step and a null PlatformScript.
            // Its copy has two new TaskNotification objects, empty AutoActions and Commands, a
            // null Step and a null PlatformScript.
            Notifications = new List<TaskNotification>();

            if (createTaskOperation.Notifications != null)
            {
                foreach (var item in createTaskOperation.Notifications)
                {
                    Notifications.Add(new TaskNotification(item, copyKeys));
                }
            }

            // A null source Step stays null rather than being replaced by an empty definition.
            if (createTaskOperation.Step != null)
            {
                Step = new WorkflowStepDef(createTaskOperation.Step, copyKeys);
            }

            AutoActions = new List<WorkflowAutoAction>();

            if (createTaskOperation.AutoActions != null)
            {
                foreach (var item in createTaskOperation.AutoActions)
                {
                    AutoActions.Add(new WorkflowAutoAction(item));
                }
            }

            // Unlike the parameterless constructor, a copy leaves PlatformScript null when the
            // source has none.
            if (createTaskOperation.PlatformScript != null)
            {
                PlatformScript = new ScriptSettings(createTaskOperation.PlatformScript);
            }

            Commands = new List<LegacyHubCommand>();

            if (createTaskOperation.Commands != null)
            {
                foreach (var item in createTaskOperation.Commands)
                {
                    Commands.Add(new LegacyHubCommand(item));
                }
            }
        }

        /// <summary>
        /// Copies always keep keys, since copyKeys is true here.
        /// </summary>
        public override LegacyHubOperation Copy()
        {
            return new LegacyTaskOperation(this, true);
        }
    }
}
